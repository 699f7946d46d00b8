/*
 * Paints a single line of text itself, on an optional background, and never takes focus or a tab
 * stop. Every property that changes the look invalidates the control. When a Style is set, OnPaint
 * uses the Style's colours and ignores LabelColor and TextColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using needle.UI.Controls.Flat.Utilities;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A flat label: its Text drawn with a horizontal alignment on LabelColor, in the colours of
	/// its Style (or its own colours when it has none).
	/// </summary>
	public class Label : FlatControl
	{
		private HorizontalAlignment textAlign = HorizontalAlignment.Left;
		private Color labelColor = Color.Transparent;
		private Color textColor = Color.Black;

		public Label()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
			BorderColor = BorderHotColor = Color.FromArgb(222, 217, 207);
		}

		public Color BorderColor { get; set; }
		public Color BorderHotColor { get; set; }
		public DateTimeFormats DateTimeFormat { get; set; }
		public bool ParentStyle { get; set; }

		public Color LabelColor
		{
			get { return labelColor; }
			set { labelColor = value; Invalidate(); }
		}

		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; Invalidate(); }
		}

		public HorizontalAlignment TextAlign
		{
			get { return textAlign; }
			set { textAlign = value; Invalidate(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The default Transparent colour, both here and in a StyleGuide, skips the fill.
			Color back = Style != null ? Style.LabelColor : LabelColor;
			if (back.A > 0)
			{
				using (Brush b = new SolidBrush(back))
				{
					e.Graphics.FillRectangle(b, ClientRectangle);
				}
			}
			// Disabled text is always GrayText, whatever the Style says.
			Color text = !Enabled ? SystemColors.GrayText : Style != null ? Style.TextColor : TextColor;
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
			// Any alignment other than Right or Center falls back to Left.
			flags |= textAlign == HorizontalAlignment.Right ? TextFormatFlags.Right
				: textAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, text, flags);
		}
	}
}
