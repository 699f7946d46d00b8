using System;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// Shows a message box and returns the button pressed. Tests can answer instead through
	/// <see cref="Answer"/>.
	/// </summary>
	public static class MessageBox
	{
		/// <summary>When set, Show shows nothing and returns Answer(text).</summary>
		internal static Func<string, DialogResult> Answer;

		public static DialogResult Show(string text, StyleGuide style)
		{
			if (Answer != null)
			{
				return Answer(text);
			}
			return System.Windows.Forms.MessageBox.Show(text);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, StyleGuide style)
		{
			if (Answer != null)
			{
				return Answer(text);
			}
			return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}
	}
}
