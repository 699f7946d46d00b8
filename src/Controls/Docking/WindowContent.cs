using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Docking
{
	/// <summary>
	/// The window of one content: a caption bar over the content's control. Docked, it sits at a
	/// side of the form next to a splitter; floating, it fills a small form of its own.
	/// </summary>
	public class WindowContent : Panel
	{
		private readonly DockCaption caption;

		internal WindowContent(DockingManager manager, Content content)
		{
			Manager = manager;
			Content = content;
			State = State.DockRight;
			LastDock = State.DockRight;
			Size s = content.Control.Size;
			DockSize = new Size(s.Width < 40 ? 200 : s.Width, s.Height < 40 ? 200 : s.Height);
			FloatSize = new Size(DockSize.Width + 16, Math.Max(DockSize.Height, 300));
			caption = new DockCaption(this);
			content.Control.Dock = DockStyle.Fill;
			content.Control.Visible = true;
			Controls.Add(content.Control);
			Controls.Add(caption);
			UpdateCaption();
		}

		public Content Content { get; private set; }

		/// <summary>Where the content is shown (or was, while hidden).</summary>
		public State State { get; internal set; }

		internal DockingManager Manager { get; private set; }

		/// <summary>The last docked state, used when a floating window is docked again.</summary>
		internal State LastDock { get; set; }

		/// <summary>Docked size: the width is used at the left or right, the height at the top or bottom.</summary>
		internal Size DockSize { get; set; }

		internal Size FloatSize { get; set; }

		internal Splitter Splitter { get; set; }

		internal Form FloatForm { get; set; }

		internal bool Horizontal
		{
			get { return State == State.DockTop || State == State.DockBottom; }
		}

		/// <summary>Keeps the current size of the docked panel or floating form.</summary>
		internal void CaptureSize()
		{
			if (State == State.Floating)
			{
				if (FloatForm != null)
					FloatSize = FloatForm.Size;
			}
			else if (Parent != null)
			{
				DockSize = Horizontal ? new Size(DockSize.Width, Height) : new Size(Width, DockSize.Height);
			}
		}

		/// <summary>Gives the docked panel or floating form its kept size.</summary>
		internal void ApplySize()
		{
			if (State == State.Floating)
			{
				if (FloatForm != null)
					FloatForm.Size = FloatSize;
			}
			else if (Horizontal)
			{
				Height = DockSize.Height;
			}
			else
			{
				Width = DockSize.Width;
			}
		}

		internal void UpdateCaption()
		{
			caption.Visible = Content.CaptionBar;
			caption.Height = Manager.CaptionFont.Height + 6;
			caption.Invalidate();
			if (FloatForm != null)
				FloatForm.Text = Content.Title;
		}

		/// <summary>Takes the background and resize bar colours from the style.</summary>
		internal void ApplyColors()
		{
			Color back = Manager.StyleColor(s => s.DockingBackColor, SystemColors.Control);
			if (BackColor != back)
				BackColor = back;
			if (Splitter != null)
			{
				Color bar = Manager.StyleColor(s => s.DockingResizeBarColor, SystemColors.ControlDark);
				if (Splitter.BackColor != bar)
					Splitter.BackColor = bar;
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			caption.Invalidate();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			caption.Invalidate();
		}
	}

	/// <summary>
	/// The caption bar of a docked window: icon, title and an optional close button; a double
	/// click floats the window or docks it again.
	/// </summary>
	internal class DockCaption : Control
	{
		private readonly WindowContent window;

		public DockCaption(WindowContent window)
		{
			this.window = window;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			Dock = DockStyle.Top;
		}

		private Rectangle CloseBounds
		{
			get { return new Rectangle(Width - Height, 0, Height, Height); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			window.ApplyColors();
			DockingManager manager = window.Manager;
			Content content = window.Content;
			bool active = window.ContainsFocus;
			Color back, fore;
			if (active)
			{
				back = manager.StyleColor(s => s.DockingActiveColor, SystemColors.ActiveCaption);
				fore = manager.StyleColor(s => s.DockingActiveTextColor, SystemColors.ActiveCaptionText);
			}
			else
			{
				back = manager.StyleColor(s => s.DockingBackColor, SystemColors.Control);
				fore = manager.StyleColor(s => s.DockingInactiveTextColor, SystemColors.ControlText);
			}
			Graphics g = e.Graphics;
			using (Brush b = new SolidBrush(back))
				g.FillRectangle(b, ClientRectangle);
			if (!active)
				g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			int x = 3;
			if (content.ImageList != null && content.ImageIndex >= 0 && content.ImageIndex < content.ImageList.Images.Count)
			{
				int size = Math.Min(Height - 4, content.ImageList.ImageSize.Height);
				g.DrawImage(content.ImageList.Images[content.ImageIndex], x, (Height - size) / 2, size, size);
				x += size + 3;
			}
			int right = content.CloseButton ? CloseBounds.Left : Width;
			TextRenderer.DrawText(g, content.Title, manager.CaptionFont, new Rectangle(x, 0, right - x, Height), fore,
				TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			if (content.CloseButton)
			{
				TextRenderer.DrawText(g, "\u00d7", manager.CaptionFont, CloseBounds, fore,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left && window.Content.CloseButton && CloseBounds.Contains(e.Location))
				window.Manager.HideContent(window.Content);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button != MouseButtons.Left || (window.Content.CloseButton && CloseBounds.Contains(e.Location)))
				return;
			State target = window.State == State.Floating ? window.LastDock : State.Floating;
			// Moved after the mouse event, since the move takes this caption to another parent.
			BeginInvoke(new MethodInvoker(delegate { window.Manager.AddContentWithState(window.Content, target); }));
		}
	}
}
