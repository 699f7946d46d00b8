/*
 * Declares a delegate type for parameterless methods that return nothing.
 */
using System.Resources;
using System.Windows.Forms;

namespace needle.UI
{
	public delegate void DelegateCloseSplash();
}
