/*
 * Draws and drives a two-state check box entirely in OnPaint. Checked holds the state, clicks and
 * the Space key flip it unless ReadOnly, and every change of state, hover, focus or text
 * invalidates the control. Each colour is picked through StyleColor, so a set Style overrides all
 * of the control's own colour properties at once. Setting Checked to a new value raises
 * CheckedChanged, whether the change comes from the user or from code.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A flat check box: a square box, a check mark and the text, in the colours of its Style
	/// (or its own colours when it has none). Toggles on click and on Space unless ReadOnly.
	/// </summary>
	public class CheckBox : FlatControl
	{
		private bool isChecked;
		private bool hot;

		public event EventHandler CheckedChanged;

		public CheckBox()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
			BorderColor = BorderHotColor = Color.FromArgb(222, 217, 207);
			ButtonColor = Color.Transparent;
			CheckColor = Color.FromArgb(153, 204, 204);
			EditColor = Color.FromArgb(242, 242, 228);
			EditDisabledColor = EditReadOnlyColor = Color.FromArgb(238, 238, 225);
			EditFocusedColor = Color.White;
			FlashColor = Color.SlateGray;
			TextColor = Color.Black;
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				// Assigning the current value does nothing and raises no CheckedChanged.
				if (isChecked == value)
				{
					return;
				}
				isChecked = value;
				Invalidate();
				if (CheckedChanged != null)
				{
					CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		public bool ReadOnly { get; set; }
		public bool ParentStyle { get; set; }
		public Color BorderColor { get; set; }
		public Color BorderHotColor { get; set; }
		public Color ButtonColor { get; set; }
		public Color CheckColor { get; set; }
		public Color EditColor { get; set; }
		public Color EditDisabledColor { get; set; }
		public Color EditFocusedColor { get; set; }
		public Color EditReadOnlyColor { get; set; }
		public Color FlashColor { get; set; }
		public Color TextColor { get; set; }

		protected override void OnClick(EventArgs e)
		{
			// Focus is taken even when ReadOnly, so a read-only box still gets the focus
			// rectangle.
			Focus();
			if (!ReadOnly)
			{
				Checked = !Checked;
			}
			base.OnClick(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Toggles on key release, so holding Space down toggles only once.
			if (e.KeyCode == Keys.Space && !ReadOnly)
			{
				Checked = !Checked;
			}
			base.OnKeyUp(e);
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

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color back = StyleColor(st => st.CheckBoxColor, ButtonColor);
			// The default transparent ButtonColor, or the style's transparent CheckBoxColor, skips
			// the fill and leaves the background as it is.
			if (back.A > 0)
			{
				using (Brush b = new SolidBrush(back))
				{
					g.FillRectangle(b, ClientRectangle);
				}
			}
			// Disabled beats read-only, which beats focused, so a focused read-only box keeps the
			// read-only colour.
			Color edit = !Enabled ? StyleColor(st => st.EditDisabledColor, EditDisabledColor)
				: ReadOnly ? StyleColor(st => st.EditReadOnlyColor, EditReadOnlyColor)
				: Focused ? StyleColor(st => st.EditFocusedColor, EditFocusedColor)
				: StyleColor(st => st.EditColor, EditColor);
			Color border = hot ? StyleColor(st => st.BorderHotColor, BorderHotColor) : StyleColor(st => st.BorderColor, BorderColor);
			Color check = StyleColor(st => st.CheckColor, CheckColor);
			Color text = Enabled ? StyleColor(st => st.TextColor, TextColor) : SystemColors.GrayText;

			// A 12-pixel box near the left edge, centred vertically: with Height 17 it starts at y
			// = 2.
			Rectangle box = new Rectangle(1, (Height - 13) / 2, 12, 12);
			using (Brush b = new SolidBrush(edit))
			{
				g.FillRectangle(b, box);
			}
			using (Pen p = new Pen(ControlPaint.Dark(border, 0.1f)))
			{
				g.DrawRectangle(p, box);
			}
			if (isChecked)
			{
				using (Brush b = new SolidBrush(check))
				{
					// The fill leaves a 2-pixel margin at the top-left and a 1-pixel margin at the
					// bottom-right, inside the border.
					g.FillRectangle(b, box.X + 2, box.Y + 2, box.Width - 3, box.Height - 3);
				}
				// Anti-aliasing is used only for the check mark and is reset afterwards, so later
				// drawing on this Graphics is unaffected.
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (Pen p = new Pen(text, 2f))
				{
					g.DrawLines(p, new Point[] { new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 10, box.Y + 3) });
				}
				g.SmoothingMode = SmoothingMode.Default;
			}
			// Text starts 4 pixels to the right of the box and is cut with an ellipsis when too
			// long.
			Rectangle textRect = new Rectangle(box.Right + 4, 0, Math.Max(0, Width - box.Right - 4), Height);
			TextRenderer.DrawText(g, Text, Font, textRect, text, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			if (Focused && ShowFocusCues)
			{
				ControlPaint.DrawFocusRectangle(g, new Rectangle(box.Right + 2, 1, Math.Max(0, Width - box.Right - 3), Height - 2));
			}
		}

		/// <summary>The Style's colour when there is a Style, otherwise the control's own.</summary>
		private Color StyleColor(Func<StyleGuide, Color> styled, Color own)
		{
			return Style != null ? styled(Style) : own;
		}
	}
}
