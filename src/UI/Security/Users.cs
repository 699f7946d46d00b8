/*
 * Builds an account dialog whose list box mirrors SecurityManager.Default.UserNames. The add,
 * change-password and remove buttons each call one SecurityManager method through Run, which
 * reports the outcome in the status label and then refills the list through Fill. Add takes the
 * name typed in the user box, while change and remove act on the list's selected item. Picking an
 * item copies its name into the user box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using needle.Services.CG.Security;

namespace needle.UI.Security
{
	/// <summary>
	/// Manages the accounts of SecurityManager.Default: lists them, adds one, changes the
	/// password of the selected one or removes it.
	/// </summary>
	public class Users : Form
	{
		readonly ListBox _list = new ListBox();
		readonly TextBox _userName = new TextBox();
		readonly TextBox _password = new TextBox();
		readonly Label _status = new Label();

		public Users()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(380, 250);
			Text = "Seguridad - Usuarios";

			_list.SetBounds(12, 12, 170, 197);
			// The null check leaves the user box unchanged when the list loses its selection
			// instead of blanking it.
			_list.SelectedIndexChanged += delegate
			{
				if (_list.SelectedItem != null)
					_userName.Text = (string)_list.SelectedItem;
			};

			Label userLabel = new Label();
			userLabel.Text = "Usuario:";
			userLabel.SetBounds(195, 12, 173, 16);
			_userName.SetBounds(195, 30, 173, 20);

			Label passwordLabel = new Label();
			passwordLabel.Text = "Contraseña:";
			passwordLabel.SetBounds(195, 58, 173, 16);
			_password.SetBounds(195, 76, 173, 20);
			_password.PasswordChar = '*';

			Button add = NewButton("Añadir", 195, 108, 173);
			add.Click += delegate
			{
				string name = _userName.Text.Trim();
				Run(name, "Cuenta añadida.", "No se pudo añadir: escriba un usuario nuevo y una contraseña.",
					delegate { return SecurityManager.Default.AddUser(name, _password.Text); });
			};
			Button change = NewButton("Cambiar contraseña", 195, 138, 173);
			change.Click += delegate
			{
				// Change reads the name from the selection, not from the user box. With nothing
				// selected the delegate returns false without calling the manager, so Run shows
				// the failure text.
				string name = (string)_list.SelectedItem;
				Run(name, "Contraseña cambiada.", "Seleccione una cuenta y escriba la contraseña nueva.",
					delegate { return name != null && SecurityManager.Default.ChangePassword(name, _password.Text); });
			};
			Button remove = NewButton("Eliminar", 195, 168, 173);
			remove.Click += delegate
			{
				string name = (string)_list.SelectedItem;
				// Null is passed as the name to select because the removed account can no longer
				// be found in the list.
				Run(null, "Cuenta eliminada.", "Seleccione la cuenta a eliminar.",
					delegate { return name != null && SecurityManager.Default.RemoveUser(name); });
			};
			Button close = NewButton("Cerrar", 293, 215, 75);
			close.DialogResult = DialogResult.Cancel;

			_status.SetBounds(12, 215, 275, 30);

			Controls.AddRange(new Control[] { _list, userLabel, _userName, passwordLabel, _password, add, change, remove, close, _status });
			CancelButton = close;
			Fill(null);
		}

		static Button NewButton(string text, int x, int y, int width)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(x, y, width, 25);
			return button;
		}

		// Runs one change, tells how it went and shows the accounts again, selecting "select".
		void Run(string select, string done, string failed, Func<bool> change)
		{
			try
			{
				// A false result keeps the typed password so the user can retry. Only success
				// clears it.
				bool ok = change();
				_status.Text = ok ? done : failed;
				if (ok)
					_password.Clear();
			}
			catch (Exception ex)
			{
				_status.Text = ex.Message;
			}
			// The list is refilled whether the change succeeded, failed or threw, so it shows the
			// accounts as they stand after any outcome.
			Fill(select);
		}

		void Fill(string select)
		{
			_list.Items.Clear();
			try
			{
				foreach (string name in SecurityManager.Default.UserNames)
					_list.Items.Add(name);
			}
			catch (Exception ex)
			{
				_status.Text = ex.Message;
			}
			// FindStringExact gives -1 when the name is not listed, for example after a failed
			// add, and then nothing is selected.
			int index = select == null ? -1 : _list.FindStringExact(select);
			if (index >= 0)
				_list.SelectedIndex = index;
		}
	}
}
