using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A flat tab control: a header strip with one header per page (icon and title) and a close
	/// button raising ClosePressed; below it, the selected page fills the rest of the control.
	/// </summary>
	public class TabControl : FlatControl
	{
		/// <summary>How the tab control looks.</summary>
		public enum VisualAppearance
		{
			MultiDocument,
			MultiForm,
			MultiBox
		}

		private const int CloseSize = 16;
		private readonly TabPageCollection pages;
		private TabPage selected;
		private ImageList imageList;
		private bool boldSelectedPage;
		private bool closeHot;

		/// <summary>Raised when the close button is pressed; the program closes SelectedTab.</summary>
		public event EventHandler ClosePressed;

		/// <summary>Raised when another page becomes the selected one.</summary>
		public event EventHandler PageGotFocus;

		public TabControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw, true);
			pages = new TabPageCollection(this);
			Appearance = VisualAppearance.MultiDocument;
			PositionTop = true;
			ShowArrows = true;
		}

		public VisualAppearance Appearance { get; set; }
		public bool IdePixelArea { get; set; }
		public bool IdePixelBorder { get; set; }
		public bool PositionTop { get; set; }
		public bool ShowArrows { get; set; }
		public bool ShrinkPagesToFit { get; set; }

		public TabPageCollection TabPages
		{
			get { return pages; }
		}

		public bool BoldSelectedPage
		{
			get { return boldSelectedPage; }
			set { boldSelectedPage = value; Invalidate(); }
		}

		/// <summary>Images for the headers of pages that have no image list of their own.</summary>
		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; Invalidate(); }
		}

		/// <summary>The page shown. Setting a page of the control shows it and hides the others.</summary>
		public TabPage SelectedTab
		{
			get { return selected; }
			set
			{
				if (value == selected || value == null || !pages.Contains(value))
				{
					return;
				}
				Show(value);
			}
		}

		private int HeaderHeight
		{
			get { return Math.Max(Font.Height, 16) + 8; }
		}

		private Rectangle CloseRectangle
		{
			get { return new Rectangle(Width - CloseSize - 4, (HeaderHeight - CloseSize) / 2, CloseSize, CloseSize); }
		}

		/// <summary>The area below the header strip, where the selected page is docked.</summary>
		public override Rectangle DisplayRectangle
		{
			get { return new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight)); }
		}

		private void Show(TabPage page)
		{
			selected = page;
			foreach (TabPage p in pages)
			{
				p.Visible = p == page;
			}
			Invalidate();
			if (page != null && PageGotFocus != null)
			{
				PageGotFocus(this, EventArgs.Empty);
			}
		}

		internal void AddPage(TabPage page)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			Controls.Add(page);
			if (selected == null)
			{
				Show(page);
			}
			Invalidate();
		}

		internal void RemovePage(TabPage page, int index)
		{
			Controls.Remove(page);
			if (page == selected)
			{
				Show(pages.Count == 0 ? null : pages[Math.Max(0, index - 1)]);
			}
			Invalidate();
		}

		/// <summary>The header rectangle of each page, left to right.</summary>
		private Rectangle[] HeaderRectangles()
		{
			Rectangle[] rects = new Rectangle[pages.Count];
			int x = 2;
			for (int i = 0; i < rects.Length; i++)
			{
				TabPage page = pages[i];
				Font font = HeaderFont(page);
				int width = TextRenderer.MeasureText(page.Title ?? string.Empty, font).Width + 12;
				if (font != Font)
				{
					font.Dispose();
				}
				if (PageImages(page) != null)
				{
					width += 20;
				}
				rects[i] = new Rectangle(x, 3, width, HeaderHeight - 3);
				x += width + 1;
			}
			return rects;
		}

		private ImageList PageImages(TabPage page)
		{
			ImageList list = page.ImageList ?? imageList;
			return list != null && page.ImageIndex >= 0 && page.ImageIndex < list.Images.Count ? list : null;
		}

		private Font HeaderFont(TabPage page)
		{
			return boldSelectedPage && page == selected ? new Font(Font, FontStyle.Bold) : Font;
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			PerformLayout();
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (CloseRectangle.Contains(e.Location))
				{
					if (selected != null && ClosePressed != null)
					{
						ClosePressed(this, EventArgs.Empty);
					}
				}
				else
				{
					Rectangle[] rects = HeaderRectangles();
					for (int i = 0; i < rects.Length; i++)
					{
						if (rects[i].Contains(e.Location))
						{
							SelectedTab = pages[i];
							break;
						}
					}
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool hot = CloseRectangle.Contains(e.Location);
			if (hot != closeHot)
			{
				closeHot = hot;
				Invalidate(CloseRectangle);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			closeHot = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		/// <summary>Click is raised only while a page is selected (the program reads SelectedTab).</summary>
		protected override void OnClick(EventArgs e)
		{
			if (selected != null)
			{
				base.OnClick(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int h = HeaderHeight;
			Color border = Style != null ? ControlPaint.Dark(Style.BorderColor, 0.1f) : SystemColors.ControlDark;
			using (Brush back = new SolidBrush(BackColor))
			{
				g.FillRectangle(back, 0, 0, Width, h);
			}
			Rectangle[] rects = HeaderRectangles();
			using (Pen pen = new Pen(border))
			using (Brush light = new SolidBrush(ControlPaint.LightLight(BackColor)))
			{
				g.DrawLine(pen, 0, h - 1, Width, h - 1);
				for (int i = 0; i < rects.Length; i++)
				{
					TabPage page = pages[i];
					Rectangle r = rects[i];
					if (page == selected)
					{
						g.FillRectangle(light, r.X, r.Y, r.Width, r.Height);
						g.DrawLines(pen, new Point[] { new Point(r.X, r.Bottom - 1), new Point(r.X, r.Y), new Point(r.Right, r.Y), new Point(r.Right, r.Bottom - 1) });
					}
					else if (i + 1 < rects.Length && pages[i + 1] != selected)
					{
						g.DrawLine(pen, r.Right, r.Y + 3, r.Right, r.Bottom - 4);
					}
					int x = r.X + 6;
					ImageList list = PageImages(page);
					if (list != null)
					{
						list.Draw(g, x, r.Y + (r.Height - 16) / 2, 16, 16, page.ImageIndex);
						x += 20;
					}
					Font font = HeaderFont(page);
					TextRenderer.DrawText(g, page.Title, font, new Rectangle(x, r.Y, r.Right - x, r.Height), ForeColor,
						TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
					if (font != Font)
					{
						font.Dispose();
					}
				}
			}
			Rectangle c = CloseRectangle;
			if (closeHot)
			{
				using (Brush hot = new SolidBrush(ControlPaint.LightLight(BackColor)))
				using (Pen pen = new Pen(border))
				{
					g.FillRectangle(hot, c);
					g.DrawRectangle(pen, c.X, c.Y, c.Width - 1, c.Height - 1);
				}
			}
			using (Pen cross = new Pen(ForeColor, 2f))
			{
				g.DrawLine(cross, c.X + 4, c.Y + 4, c.Right - 5, c.Bottom - 5);
				g.DrawLine(cross, c.Right - 5, c.Y + 4, c.X + 4, c.Bottom - 5);
			}
		}
	}

	/// <summary>
	/// The pages of a flat <see cref="TabControl"/>, in header order.
	/// </summary>
	public class TabPageCollection : IEnumerable
	{
		private readonly List<TabPage> list = new List<TabPage>();
		private readonly TabControl owner;

		internal TabPageCollection(TabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public TabPage this[int index]
		{
			get { return list[index]; }
		}

		/// <summary>The first page with this title, or null.</summary>
		public TabPage this[string title]
		{
			get { return list.Find(p => p.Title == title); }
		}

		public bool Contains(TabPage page)
		{
			return page != null && list.Contains(page);
		}

		/// <summary>Adds the page; the first page added becomes the selected one.</summary>
		public TabPage Add(TabPage page)
		{
			if (page != null && !list.Contains(page))
			{
				list.Add(page);
				owner.AddPage(page);
			}
			return page;
		}

		/// <summary>Removes the page; when it was selected, its left neighbour (or the first page) is selected.</summary>
		public void Remove(TabPage page)
		{
			int index = page == null ? -1 : list.IndexOf(page);
			if (index >= 0)
			{
				list.RemoveAt(index);
				owner.RemovePage(page, index);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return list.ToArray().GetEnumerator();
		}
	}
}
