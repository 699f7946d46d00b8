/*
 * Wraps a borderless standard TextBox inside a UserControl that paints a 1-pixel frame around it.
 * The wrapper forwards text and editing properties to the inner box, relays its TextChanged, focus
 * and mouse events, and keeps a hot flag for the frame colour. ApplyColors picks the back and fore
 * colours from the current state and the Style, and it runs again on every change of state, colour
 * or Style. Style subscribes to the guide's Changed event through StyleGuide.Follow, and Dispose
 * detaches that handler again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A flat text box: a user control around an inner System.Windows.Forms.TextBox (exposed as
	/// Me) with a one-pixel border in BorderColor (BorderHotColor while hovered or focused). The
	/// edit colours follow its Style, or its own colours when it has none.
	/// </summary>
	public class TextBox : UserControl
	{
		private readonly System.Windows.Forms.TextBox inner = new System.Windows.Forms.TextBox();
		private StyleGuide style;
		private bool hot;
		private Color borderColor = Color.FromArgb(222, 217, 207);
		private Color borderHotColor = Color.FromArgb(222, 217, 207);
		private Color editColor = Color.FromArgb(242, 242, 228);
		private Color editDisabledColor = Color.FromArgb(238, 238, 225);
		private Color editFocusedColor = Color.White;
		private Color editReadOnlyColor = Color.FromArgb(238, 238, 225);
		private Color textColor = Color.Black;

		public TextBox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			inner.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Relays edits in the inner box as this control's TextChanged, so handlers on the
			// wrapper see typing.
			inner.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
			// Focus changes on the inner box switch between the focused and the normal edit
			// colour.
			inner.GotFocus += delegate { ApplyColors(); };
			inner.LostFocus += delegate { ApplyColors(); };
			inner.MouseEnter += delegate { SetHot(true); };
			// Leaving the inner box may only move the pointer onto the 3-pixel frame, so hot stays
			// set while the cursor is still inside the wrapper.
			inner.MouseLeave += delegate { SetHot(ClientRectangle.Contains(PointToClient(Cursor.Position))); };
			Controls.Add(inner);
			DecimalPlaces = 2;
			FlashColor = Color.SlateGray;
			NegativeNumberColor = Color.Black;
			NotAcceptsChars = string.Empty;
			RegularExpression = string.Empty;
			// Run once so the inner box starts with the edit colours instead of its system
			// defaults.
			ApplyColors();
		}

		/// <summary>The inner text box.</summary>
		public System.Windows.Forms.TextBox Me
		{
			get { return inner; }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return inner.Text; }
			set { inner.Text = value; }
		}

		public bool AcceptsReturn { get { return inner.AcceptsReturn; } set { inner.AcceptsReturn = value; } }
		public bool AcceptsTab { get { return inner.AcceptsTab; } set { inner.AcceptsTab = value; } }
		public CharacterCasing CharacterCasing { get { return inner.CharacterCasing; } set { inner.CharacterCasing = value; } }
		public bool HideSelection { get { return inner.HideSelection; } set { inner.HideSelection = value; } }
		public string[] Lines { get { return inner.Lines; } set { inner.Lines = value; } }
		public int MaxLength { get { return inner.MaxLength; } set { inner.MaxLength = value; } }
		public char PasswordChar { get { return inner.PasswordChar; } set { inner.PasswordChar = value; } }
		public ScrollBars ScrollBars { get { return inner.ScrollBars; } set { inner.ScrollBars = value; } }
		public HorizontalAlignment TextAlign { get { return inner.TextAlign; } set { inner.TextAlign = value; } }
		public bool WordWrap { get { return inner.WordWrap; } set { inner.WordWrap = value; } }

		public bool Multiline
		{
			get { return inner.Multiline; }
			// Layout is redone because OnLayout sizes single-line and multiline boxes differently.
			set { inner.Multiline = value; PerformLayout(); }
		}

		public bool ReadOnly
		{
			get { return inner.ReadOnly; }
			set { inner.ReadOnly = value; ApplyColors(); }
		}

		public int DecimalPlaces { get; set; }
		public decimal DecMaxValue { get; set; }
		public decimal DecMinValue { get; set; }
		public EditMask Mask { get; set; }
		public string NotAcceptsChars { get; set; }
		public string RegularExpression { get; set; }
		public bool Required { get; set; }
		public bool ShowErrorProvider { get; set; }
		public bool ParentStyle { get; set; }
		public Color FlashColor { get; set; }
		public Color NegativeNumberColor { get; set; }

		public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
		public Color BorderHotColor { get { return borderHotColor; } set { borderHotColor = value; Invalidate(); } }
		public Color EditColor { get { return editColor; } set { editColor = value; ApplyColors(); } }
		public Color EditDisabledColor { get { return editDisabledColor; } set { editDisabledColor = value; ApplyColors(); } }
		public Color EditFocusedColor { get { return editFocusedColor; } set { editFocusedColor = value; ApplyColors(); } }
		public Color EditReadOnlyColor { get { return editReadOnlyColor; } set { editReadOnlyColor = value; ApplyColors(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; ApplyColors(); } }

		public StyleGuide Style
		{
			get { return style; }
			set
			{
				// Moves the Changed handler from the old guide to the new one before recolouring.
				style = StyleGuide.Follow(style, value, OnStyleChanged);
				ApplyColors();
			}
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			ApplyColors();
		}

		private Color StyleColor(Func<StyleGuide, Color> styled, Color own)
		{
			return style != null ? styled(style) : own;
		}

		/// <summary>Gives the inner box the edit colour of the current state and repaints the border.</summary>
		private void ApplyColors()
		{
			// Disabled beats read-only, which beats focused; for example, a focused read-only box
			// gets EditReadOnlyColor.
			Color back = !Enabled ? StyleColor(s => s.EditDisabledColor, editDisabledColor)
				: inner.ReadOnly ? StyleColor(s => s.EditReadOnlyColor, editReadOnlyColor)
				: inner.Focused ? StyleColor(s => s.EditFocusedColor, editFocusedColor)
				: StyleColor(s => s.EditColor, editColor);
			// Only opaque back colours are used, and they go to both the inner box and the wrapper
			// so the 3-pixel margin matches; any other colour keeps the current ones.
			if (back.A == 255)
			{
				inner.BackColor = back;
				BackColor = back;
			}
			Color fore = StyleColor(s => s.TextColor, textColor);
			// A fully transparent text colour is ignored.
			if (fore.A > 0)
			{
				inner.ForeColor = fore;
			}
			Invalidate();
		}

		private void SetHot(bool value)
		{
			hot = value;
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			ApplyColors();
			base.OnEnabledChanged(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			SetHot(true);
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			SetHot(false);
			base.OnMouseLeave(e);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// The inner box sits 3 pixels inside each edge.
			int w = Math.Max(0, Width - 6);
			if (inner.Multiline)
			{
				inner.SetBounds(3, 3, w, Math.Max(0, Height - 6));
			}
			else
			{
				// Single-line boxes keep their own height and are centred, but never placed above
				// y = 1. With an inner height of 20, Height 26 gives y = 3 and Height 18 gives y =
				// 1.
				inner.SetBounds(3, Math.Max(1, (Height - inner.Height) / 2), w, inner.Height);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The frame is hot while hovered or while the inner box has focus, and it is drawn
			// slightly darker through ControlPaint.Dark.
			Color border = hot || inner.Focused ? StyleColor(s => s.BorderHotColor, borderHotColor) : StyleColor(s => s.BorderColor, borderColor);
			using (Pen p = new Pen(ControlPaint.Dark(border, 0.1f)))
			{
				e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Detaching the handler stops the guide's event from holding on to this control after
			// disposal.
			if (disposing && style != null)
			{
				style.Changed -= OnStyleChanged;
			}
			base.Dispose(disposing);
		}
	}
}
