/*
 * Paints PromptText over an empty, unfocused text box after the native WM_PAINT handling has run.
 * Focus changes and text changes invalidate the box, so the prompt appears or disappears at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.TextBox
{
	/// <summary>
	/// A text box that shows PromptText greyed (PromptForeColor, PromptFont) while it is empty
	/// and not focused. The prompt is only painted; it is never the box's Text.
	/// </summary>
	public class PromptedTextBox : System.Windows.Forms.TextBox
	{
		private const int WM_PAINT = 0x000F;
		private string promptText = string.Empty;
		private Color promptForeColor = SystemColors.GrayText;
		private Font promptFont;

		public bool FocusSelect { get; set; }

		public string PromptText
		{
			get { return promptText; }
			// A null prompt is stored as empty, and an empty prompt is never drawn.
			set { promptText = value ?? string.Empty; Invalidate(); }
		}

		public Color PromptForeColor
		{
			get { return promptForeColor; }
			set { promptForeColor = value; Invalidate(); }
		}

		public Font PromptFont
		{
			// With no PromptFont set, the box's own Font is used.
			get { return promptFont ?? Font; }
			set { promptFont = value; Invalidate(); }
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (FocusSelect)
			{
				SelectAll();
			}
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void WndProc(ref Message m)
		{
			// Drawing after base handling puts the prompt on top of what the native control
			// painted. Its alignment follows TextAlign, and its rectangle is inset one pixel on
			// the left and right.
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && promptText.Length > 0)
			{
				using (Graphics g = CreateGraphics())
				{
					TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
						| (TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
					TextRenderer.DrawText(g, promptText, PromptFont, Rectangle.Inflate(ClientRectangle, -1, 0), promptForeColor, BackColor, flags);
				}
			}
		}
	}
}
