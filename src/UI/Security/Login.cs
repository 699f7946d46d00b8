/*
 * Builds a fixed-size modal dialog from code, with no designer file. It holds two text boxes and
 * OK/Cancel buttons. Enter and Escape press those buttons, which close the dialog with their
 * DialogResult. The caller reads UserName and Password after the dialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Security
{
	/// <summary>
	/// Asks for a user name and a password. It only collects them: the caller checks them with
	/// SecurityManager.
	/// </summary>
	public class Login : Form
	{
		readonly TextBox _userName = new TextBox();
		readonly TextBox _password = new TextBox();

		public Login()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 128);
			Text = "needle - Autentificación";

			Label userLabel = new Label();
			userLabel.Text = "Usuario:";
			userLabel.SetBounds(12, 17, 85, 20);
			_userName.SetBounds(100, 14, 188, 20);

			Label passwordLabel = new Label();
			passwordLabel.Text = "Contraseña:";
			passwordLabel.SetBounds(12, 50, 85, 20);
			_password.SetBounds(100, 47, 188, 20);
			_password.PasswordChar = '*';

			Button ok = new Button();
			ok.Text = "Aceptar";
			// Setting DialogResult on the button lets a modal dialog close with OK when it is
			// clicked, with no click handler.
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(132, 90, 75, 25);

			Button cancel = new Button();
			cancel.Text = "Cancelar";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(213, 90, 75, 25);

			Controls.AddRange(new Control[] { userLabel, _userName, passwordLabel, _password, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The user name typed, without spaces around it.
		/// </summary>
		public string UserName
		{
			get { return _userName.Text.Trim(); }
			set { _userName.Text = value; }
		}

		public string Password
		{
			// Unlike UserName, the password is returned untrimmed, so leading or trailing spaces
			// stay part of it.
			get { return _password.Text; }
			set { _password.Text = value; }
		}
	}
}
