using System.Windows.Forms;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using needle.Appointments;
using needle.Services;
using needle.UI.Controls;
using needle.UI.Controls.Editor.Document;
using needle.UI.Controls.Month;

namespace needle.UI
{
    public partial class Needle
    {
    }
}
