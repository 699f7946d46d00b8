using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Magic.Menu
{
	/// <summary>
	/// A menu bar showing its top-level commands; docked left or right it lays them out
	/// vertically. A command with children opens a popup built from them, one without clicks.
	/// </summary>
	public class MenuControl : Control
	{
		private const TextFormatFlags DrawFlags = TextFormatFlags.HorizontalCenter |
			TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;

		private readonly MenuCommandCollection commands = new MenuCommandCollection();
		private int hot = -1;
		private int open = -1;
		private MenuCommand selected;
		private ContextMenuStrip popup;

		public MenuControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			Dock = DockStyle.Top;
			commands.Changed += delegate { UpdateSize(); Invalidate(); };
			UpdateSize();
		}

		/// <summary>Raised when the mouse enters a command (top-level or in a popup).</summary>
		public event CommandHandler Selected;

		/// <summary>Raised when the mouse leaves the command last reported by Selected.</summary>
		public event CommandHandler Deselected;

		public MenuCommandCollection MenuCommands
		{
			get { return commands; }
		}

		/// <summary>The form the menu belongs to (only kept).</summary>
		public Form MdiContainer { get; set; }

		/// <summary>Popup animation (only kept).</summary>
		public Animate Animate { get; set; }

		private bool Vertical
		{
			get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
		}

		private int ItemHeight
		{
			get { return Font.Height + 8; }
		}

		private int TextWidth(MenuCommand mc)
		{
			return mc.IsSeparator ? 8 : TextRenderer.MeasureText(mc.PlainText, Font).Width + 14;
		}

		private Rectangle[] ItemBounds()
		{
			Rectangle[] bounds = new Rectangle[commands.Count];
			int pos = 2;
			for (int i = 0; i < commands.Count; i++)
			{
				MenuCommand mc = commands[i];
				if (Vertical)
				{
					int h = mc.IsSeparator ? 8 : ItemHeight;
					bounds[i] = new Rectangle(2, pos, Width - 4, h);
					pos += h;
				}
				else
				{
					int w = TextWidth(mc);
					bounds[i] = new Rectangle(pos, 1, w, Height - 2);
					pos += w;
				}
			}
			return bounds;
		}

		private void UpdateSize()
		{
			if (Vertical)
			{
				int w = 40;
				foreach (MenuCommand mc in commands)
					w = Math.Max(w, TextWidth(mc));
				Width = w + 4;
			}
			else
			{
				Height = ItemHeight;
			}
		}

		private int HitTest(Point p)
		{
			Rectangle[] bounds = ItemBounds();
			for (int i = 0; i < bounds.Length; i++)
			{
				if (bounds[i].Contains(p) && !commands[i].IsSeparator)
					return i;
			}
			return -1;
		}

		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			UpdateSize();
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateSize();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle[] bounds = ItemBounds();
			for (int i = 0; i < bounds.Length; i++)
			{
				MenuCommand mc = commands[i];
				Rectangle r = bounds[i];
				if (mc.IsSeparator)
				{
					if (Vertical)
						g.DrawLine(SystemPens.ControlDark, r.Left + 2, r.Top + r.Height / 2, r.Right - 2, r.Top + r.Height / 2);
					else
						g.DrawLine(SystemPens.ControlDark, r.Left + r.Width / 2, r.Top + 2, r.Left + r.Width / 2, r.Bottom - 2);
					continue;
				}
				if (i == open || (i == hot && mc.Enabled))
				{
					using (Brush b = new SolidBrush(i == open ? SystemColors.ControlDark : SystemColors.ControlLight))
						g.FillRectangle(b, r);
					g.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				}
				TextRenderer.DrawText(g, mc.PlainText, Font, r, mc.Enabled ? ForeColor : SystemColors.GrayText, DrawFlags);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// The bar's own commands get their Update when the user comes to the menu.
			foreach (MenuCommand mc in commands)
				mc.OnUpdate();
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetHot(HitTest(e.Location));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetHot(-1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int i = HitTest(e.Location);
			if (e.Button == MouseButtons.Left && i >= 0)
				Activate(i);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			if ((ModifierKeys & Keys.Alt) == 0 || !Visible || !Enabled)
				return false;
			for (int i = 0; i < commands.Count; i++)
			{
				if (!commands[i].IsSeparator && IsMnemonic(charCode, commands[i].Text))
				{
					Activate(i);
					return true;
				}
			}
			return false;
		}

		private void SetHot(int index)
		{
			if (index != hot)
			{
				hot = index;
				Invalidate();
			}
			Report(index >= 0 ? commands[index] : null);
		}

		/// <summary>Reports the command under the mouse through Deselected and Selected.</summary>
		private void Report(MenuCommand mc)
		{
			if (mc == selected)
				return;
			if (selected != null && Deselected != null)
				Deselected(selected);
			selected = mc;
			if (mc != null && Selected != null)
				Selected(mc);
		}

		/// <summary>Opens the popup of a top-level command, or clicks it when it has no children.</summary>
		private void Activate(int index)
		{
			MenuCommand mc = commands[index];
			mc.OnUpdate();
			Invalidate();
			if (!mc.Enabled)
				return;
			Control field = TakeFocus();
			if (mc.MenuCommands.Count == 0)
			{
				mc.PerformClick();
				GiveFocus(field);
				return;
			}
			if (popup != null)
				popup.Dispose();
			popup = new ContextMenuStrip();
			Fill(popup.Items, mc);
			popup.Closed += delegate
			{
				open = -1;
				hot = HitTest(PointToClient(MousePosition));
				Invalidate();
				mc.OnPopupEnd();
				GiveFocus(field);
			};
			open = index;
			Invalidate();
			Rectangle r = ItemBounds()[index];
			switch (Dock)
			{
				case DockStyle.Bottom:
					popup.Show(this, new Point(r.Left, r.Top), ToolStripDropDownDirection.AboveRight);
					break;
				case DockStyle.Left:
					popup.Show(this, new Point(r.Right, r.Top), ToolStripDropDownDirection.BelowRight);
					break;
				case DockStyle.Right:
					popup.Show(this, new Point(r.Left, r.Top), ToolStripDropDownDirection.BelowLeft);
					break;
				default:
					popup.Show(this, new Point(r.Left, r.Bottom), ToolStripDropDownDirection.BelowRight);
					break;
			}
		}

		/// <summary>
		/// Takes the focus from the form's focused field, so that the field is validated (its
		/// Validated handlers store what was typed) before a command runs, as the commands' own
		/// call of the form's Validate() does on .NET but not under Mono. Returns the field.
		/// </summary>
		private Control TakeFocus()
		{
			Form form = FindForm();
			Control field = form == null ? null : form.ActiveControl;
			while (field is ContainerControl && ((ContainerControl)field).ActiveControl != null)
				field = ((ContainerControl)field).ActiveControl;
			if (field != null && field != this)
				Focus();
			return field;
		}

		/// <summary>Gives the focus back to the field while the menu still holds it.</summary>
		private void GiveFocus(Control field)
		{
			if (field != null && Focused && !field.IsDisposed && field.FindForm() == FindForm() && field.CanFocus)
				field.Focus();
		}

		/// <summary>
		/// Raises the children's Update and the parent's PopupStart, then adds one item per child.
		/// </summary>
		private void Fill(ToolStripItemCollection items, MenuCommand parent)
		{
			foreach (MenuCommand child in parent.MenuCommands)
				child.OnUpdate();
			parent.OnPopupStart();
			foreach (MenuCommand child in parent.MenuCommands)
				items.Add(CreateItem(child));
		}

		private ToolStripItem CreateItem(MenuCommand mc)
		{
			if (mc.IsSeparator)
				return new ToolStripSeparator();
			ToolStripMenuItem item = new ToolStripMenuItem(mc.Text, mc.DisplayImage);
			item.Enabled = mc.Enabled;
			item.Checked = mc.Checked;
			item.MouseEnter += delegate { Report(mc); };
			item.MouseLeave += delegate
			{
				if (selected == mc)
					Report(null);
			};
			if (mc.MenuCommands.Count > 0)
			{
				// The submenu is built when it opens, so its Update and PopupStart come just then.
				item.DropDownItems.Add(new ToolStripMenuItem(""));
				item.DropDownOpening += delegate
				{
					item.DropDownItems.Clear();
					Fill(item.DropDownItems, mc);
				};
				item.DropDownClosed += delegate { mc.OnPopupEnd(); };
			}
			item.Click += delegate
			{
				if (mc.MenuCommands.Count > 0 && !mc.HasClickHandler)
					return;
				// The command runs once the popup has closed.
				popup.Close();
				if (IsHandleCreated)
					BeginInvoke(new MethodInvoker(mc.PerformClick));
				else
					mc.PerformClick();
			};
			return item;
		}
	}
}
