/*
 * Builds a fixed-size modal dialog entirely in code. Three labels show the product name, the
 * assembly version and a one-line description, and a single Aceptar button closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI
{
	/// <summary>
	/// Modal dialog with the program's name and version.
	/// </summary>
	public class About : Form
	{
		public About()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 150);
			Text = "Acerca de " + ProductName;

			Label name = new Label();
			name.Text = ProductName;
			name.Font = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold);
			name.ForeColor = Color.FromArgb(51, 102, 153);
			name.SetBounds(12, 12, 276, 36);

			Label version = new Label();
			version.Text = "Versión " + GetType().Assembly.GetName().Version;
			version.SetBounds(12, 52, 276, 20);

			Label info = new Label();
			info.Text = "Agenda de citas de la consulta.";
			info.SetBounds(12, 74, 276, 20);

			Button ok = new Button();
			ok.Text = "Aceptar";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(213, 115, 75, 25);

			Controls.AddRange(new Control[] { name, version, info, ok });
			// The one button is both accept and cancel button, so Enter and Escape both close the
			// dialog with DialogResult.OK.
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
