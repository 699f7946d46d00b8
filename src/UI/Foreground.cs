using System;
using System.Windows.Forms;

namespace needle.UI
{
	/// <summary>
	/// Brings the program's main window to the front.
	/// </summary>
	public static class Foreground
	{
		/// <summary>
		/// Shows, restores and activates the program's main window: the first open top-level
		/// window (not a dialog, popup or the splash) of the product named, or of any product when
		/// none has that name. True when the window was minimised and had to be restored.
		/// </summary>
		public static bool Instance(string productName)
		{
			Form main = null;
			foreach (Form form in Application.OpenForms)
			{
				if (form.IsDisposed || form.Owner != null || form.Modal || !form.ShowInTaskbar || form is Splash)
					continue;
				if (string.Equals(form.ProductName, productName, StringComparison.OrdinalIgnoreCase))
				{
					main = form;
					break;
				}
				if (main == null)
					main = form;
			}
			if (main == null)
				return false;
			if (main.InvokeRequired)
				return (bool)main.Invoke(new Func<Form, bool>(Raise), main);
			return Raise(main);
		}

		static bool Raise(Form form)
		{
			bool minimised = form.WindowState == FormWindowState.Minimized;
			if (!form.Visible)
				form.Show();
			if (minimised)
				form.WindowState = FormWindowState.Normal;
			form.BringToFront();
			form.Activate();
			return minimised;
		}
	}
}
