/*
 * Paints a ribbon button entirely by itself, without the base button drawing. It fills the control
 * with a frame image chosen from the hot and down state, then draws a picture centred above a
 * bottom text band, and the text in that band. Hot and down come from RibbonButtonBase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.RibbonStyle
{
	/// <summary>
	/// A ribbon picture button drawn by itself: its frame image (img_on while hovered, img_click
	/// while pressed, img_back otherwise) with the picture (img, or Image) centred on it and the
	/// Text below.
	/// </summary>
	public class RibbonButton : RibbonButtonBase
	{

		public RibbonButton()
		{
			// SupportsTransparentBackColor allows the Transparent back colour set next, so areas
			// the frame image does not cover show the parent.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
		}

		public string filename { get; set; }
		public string folder { get; set; }
		public Image img { get; set; }
		public Image img_back { get; set; }
		public Image img_click { get; set; }
		public Image img_on { get; set; }
		public Color InfoColor { get; set; }
		public string InfoComment { get; set; }
		public string InfoImage { get; set; }
		public string InfoTitle { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Pressed wins over hovered. A missing state image falls back to img_back, and with no
			// img_back no frame is drawn.
			Image frame = down && img_click != null ? img_click : hot && img_on != null ? img_on : img_back;
			if (frame != null)
			{
				g.DrawImage(frame, ClientRectangle);
			}
			// The text band is one line of the font plus 2 pixels. It is 0 when there is no text,
			// and the picture then gets the full height.
			int textHeight = string.IsNullOrEmpty(Text) ? 0 : Font.Height + 2;
			Image picture = img ?? Image;
			if (picture != null)
			{
				Size size = picture.Size;
				int room = Math.Max(0, Height - textHeight);
				if (size.Width > Width || size.Height > room)
				{
					// Shrinks only, keeping the aspect ratio. Example: a 64x64 picture in a 48x60
					// button with a 15-pixel band has 45 rows of room, so the scale is min(0.75,
					// 0.70) and the picture becomes 45x45.
					float scale = Math.Min((float)Width / size.Width, (float)room / size.Height);
					size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
				}
				// While pressed, the picture shifts one pixel right and down.
				int offset = down ? 1 : 0;
				g.DrawImage(picture, new Rectangle((Width - size.Width) / 2 + offset, (room - size.Height) / 2 + offset, size.Width, size.Height));
			}
			if (textHeight > 0)
			{
				TextRenderer.DrawText(g, Text, Font, new Rectangle(0, Height - textHeight, Width, textHeight), Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}
		}
	}
}
