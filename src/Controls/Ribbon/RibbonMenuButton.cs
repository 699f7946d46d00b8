using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace needle.UI.Controls.RibbonStyle
{
	/// <summary>
	/// A ribbon button drawn by itself: a rounded base in ColorBase/ColorBaseStroke (only while
	/// hovered or pressed when ShowBase is None), ColorOn while hovered and ColorPress while
	/// pressed, its image (Image, or ImageList/ImageIndex) at ImageLocation, and Title and Text.
	/// </summary>
	public class RibbonMenuButton : Button
	{
		public enum e_arrow { None, ToRight, ToDown }
		public enum e_groupPos { None, Left, Center, Right, Top, Bottom }
		public enum e_imagelocation { None, Top, Bottom, Left, Right }
		public enum e_showbase { None, Both }
		public enum e_splitbutton { None, Yes }

		private bool hot;
		private bool down;
		private bool isPressed;

		public RibbonMenuButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			ColorBase = Color.FromArgb(209, 209, 209);
			ColorBaseStroke = ColorOn = ColorOnStroke = ColorPress = ColorPressStroke = Color.White;
			ImageLocation = e_imagelocation.Left;
			Radius = 6;
			FadingSpeed = 35;
			Title = string.Empty;
		}

		public e_arrow Arrow { get; set; }
		public Color ColorBase { get; set; }
		public Color ColorBaseStroke { get; set; }
		public Color ColorOn { get; set; }
		public Color ColorOnStroke { get; set; }
		public Color ColorPress { get; set; }
		public Color ColorPressStroke { get; set; }
		public int FadingSpeed { get; set; }
		public e_groupPos GroupPos { get; set; }
		public e_imagelocation ImageLocation { get; set; }
		public int ImageOffset { get; set; }
		public bool KeepPress { get; set; }
		public Point MaxImageSize { get; set; }
		public Point MenuPos { get; set; }
		public int Radius { get; set; }
		public e_showbase ShowBase { get; set; }
		public e_splitbutton SplitButton { get; set; }
		public int SplitDistance { get; set; }
		public string Title { get; set; }

		/// <summary>Drawn as pressed; with KeepPress a click toggles it.</summary>
		public bool IsPressed
		{
			get { return isPressed; }
			set { isPressed = value; Invalidate(); }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			down = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			down = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (KeepPress)
			{
				IsPressed = !IsPressed;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			bool pressed = down || isPressed;
			Color fill = pressed ? ColorPress : hot ? ColorOn : ColorBase;
			Color stroke = pressed ? ColorPressStroke : hot ? ColorOnStroke : ColorBaseStroke;
			if ((pressed || hot || ShowBase != e_showbase.None) && Enabled && r.Width > 2 && r.Height > 2)
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (GraphicsPath path = RibbonPaint.RoundRect(r, Radius))
				using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, -1, Width, Height + 2),
					Color.FromArgb(pressed ? fill.A * 2 / 5 : fill.A * 9 / 10, fill), Color.FromArgb(pressed ? fill.A * 9 / 10 : fill.A * 2 / 5, fill), LinearGradientMode.Vertical))
				using (Pen pen = new Pen(stroke))
				{
					g.FillPath(brush, path);
					g.DrawPath(pen, path);
				}
				g.SmoothingMode = SmoothingMode.Default;
			}

			int index = ImageList == null ? -1 : ImageIndex >= 0 ? ImageIndex
				: string.IsNullOrEmpty(ImageKey) ? -1 : ImageList.Images.IndexOfKey(ImageKey);
			bool fromList = index >= 0 && index < ImageList.Images.Count;
			// An index past the list (as while the form disposes its image lists) draws no image;
			// Mono's Image would throw for it.
			Image picture = fromList || index >= 0 ? null : Image;
			Size imageSize = fromList ? ImageList.ImageSize : picture != null ? picture.Size : Size.Empty;
			if (MaxImageSize.X > 0 && MaxImageSize.Y > 0)
			{
				imageSize = new Size(Math.Min(imageSize.Width, MaxImageSize.X), Math.Min(imageSize.Height, MaxImageSize.Y));
			}

			string text = string.IsNullOrEmpty(Title) ? Text : Title;
			Rectangle content = Rectangle.Inflate(ClientRectangle, -3, -3);
			Rectangle image = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
			Rectangle textArea = content;
			int gap = 4 + ImageOffset;
			if (imageSize.IsEmpty || ImageLocation == e_imagelocation.None)
			{
				imageSize = Size.Empty;
			}
			else if (string.IsNullOrEmpty(text))
			{
				image.Location = new Point(content.X + (content.Width - image.Width) / 2, content.Y + (content.Height - image.Height) / 2);
			}
			else if (ImageLocation == e_imagelocation.Left || ImageLocation == e_imagelocation.Right)
			{
				int y = content.Y + (content.Height - image.Height) / 2;
				bool left = ImageLocation == e_imagelocation.Left;
				image.Location = new Point(left ? content.X + gap - 2 : content.Right - gap + 2 - image.Width, y);
				textArea = new Rectangle(left ? image.Right + 4 : content.X, content.Y, content.Width - image.Width - gap - 2, content.Height);
			}
			else
			{
				bool top = ImageLocation == e_imagelocation.Top;
				int x = content.X + (content.Width - image.Width) / 2;
				image.Location = new Point(x, top ? content.Y + gap - 2 : content.Bottom - gap + 2 - image.Height);
				textArea = new Rectangle(content.X, top ? image.Bottom + 2 : content.Y, content.Width, content.Height - image.Height - gap);
			}
			if (!imageSize.IsEmpty)
			{
				if (fromList)
				{
					ImageList.Draw(g, image.X, image.Y, image.Width, image.Height, index);
				}
				else
				{
					g.DrawImage(picture, image);
				}
			}
			if (!string.IsNullOrEmpty(text) && textArea.Width > 0 && textArea.Height > 0)
			{
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis
					| (imageSize.IsEmpty || ImageLocation == e_imagelocation.Top || ImageLocation == e_imagelocation.Bottom ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
				TextRenderer.DrawText(g, text, Font, textArea, Enabled ? ForeColor : SystemColors.GrayText, flags);
			}
			if (Arrow != e_arrow.None)
			{
				int ax = Arrow == e_arrow.ToDown ? Width / 2 : Width - 8;
				int ay = Arrow == e_arrow.ToDown ? Height - 6 : Height / 2;
				Point[] arrow = Arrow == e_arrow.ToDown
					? new Point[] { new Point(ax - 3, ay - 2), new Point(ax + 3, ay - 2), new Point(ax, ay + 1) }
					: new Point[] { new Point(ax - 2, ay - 3), new Point(ax - 2, ay + 3), new Point(ax + 1, ay) };
				using (Brush b = new SolidBrush(ForeColor))
				{
					g.FillPolygon(b, arrow);
				}
			}
		}
	}
}
