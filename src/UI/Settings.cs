using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace needle.UI
{
	/// <summary>
	/// The options dialog: a property grid over a copy of Define.Options. OK copies the edited
	/// values back into Define.Options; Cancel leaves it unchanged.
	/// </summary>
	public class Settings : Form
	{
		readonly Define _edited = new Define();

		public Settings()
		{
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 480);
			MinimumSize = new Size(300, 300);
			Text = "Opciones";

			CopyOptions(Define.Options, _edited);

			PropertyGrid grid = new PropertyGrid();
			grid.SetBounds(0, 0, 420, 440);
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grid.SelectedObject = _edited;

			Button ok = new Button();
			ok.Text = "Aceptar";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(252, 448, 75, 25);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			Button cancel = new Button();
			cancel.Text = "Cancelar";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(333, 448, 75, 25);
			cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			Controls.AddRange(new Control[] { grid, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				CopyOptions(_edited, Define.Options);
			base.OnFormClosed(e);
		}

		// Define has no copy of its own: every public read-write property is copied.
		static void CopyOptions(Define from, Define to)
		{
			foreach (PropertyInfo property in typeof(Define).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
					property.SetValue(to, property.GetValue(from, null), null);
			}
		}
	}
}
