using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.TextBox
{
	/// <summary>
	/// What the text of a <see cref="LinkTextBox"/> links to.
	/// </summary>
	public enum LinkTypes
	{
		Telephone,
		Email,
		Http,
		Other
	}

	/// <summary>
	/// A text box with a small link at its right edge, shown while it has text. Clicking the link
	/// raises ClickLinker with the id "&lt;LinkType&gt;:&lt;Text&gt;", e.g. "Telephone:555 123".
	/// </summary>
	public class LinkTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>Handles a click on the link; id is "&lt;LinkType&gt;:&lt;Text&gt;".</summary>
		public delegate void LinkerIconHandler(object sender, string id);

		private readonly System.Windows.Forms.Label link = new System.Windows.Forms.Label();

		public event LinkerIconHandler ClickLinker;

		public LinkTextBox()
		{
			link.Text = "»";
			link.Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold);
			link.ForeColor = Color.RoyalBlue;
			link.TextAlign = ContentAlignment.MiddleCenter;
			link.Cursor = Cursors.Hand;
			link.Dock = DockStyle.Right;
			link.Width = 14;
			link.Visible = false;
			link.Click += delegate { OnClickLinker(); };
			Controls.Add(link);
		}

		public LinkTypes LinkType { get; set; }

		/// <summary>Raises ClickLinker for the current text; a click on the link calls it.</summary>
		protected virtual void OnClickLinker()
		{
			if (ClickLinker != null)
			{
				ClickLinker(this, LinkType + ":" + Text);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			link.Visible = TextLength > 0;
			base.OnTextChanged(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				link.Font.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
