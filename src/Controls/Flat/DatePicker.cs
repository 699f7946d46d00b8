/*
 * Wraps a standard DateTimePicker that fills the control. Value, DateTimeFormat and ReadOnly pass
 * straight through to it, and its ValueChanged is re-raised as DateChanged with this control as
 * the sender. The text colour comes from the Style when one is set, otherwise from TextColor, and
 * is pushed to the inner picker whenever either of them changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A flat date picker: a control hosting an inner System.Windows.Forms.DateTimePicker. Value
	/// forwards to it (clamped to the dates it accepts) and DateChanged is raised whenever its
	/// value changes, by code or by the user.
	/// </summary>
	public class DatePicker : FlatControl
	{
		private readonly DateTimePicker inner = new DateTimePicker();
		private Color textColor;

		public event EventHandler DateChanged;

		public DatePicker()
		{
			inner.Dock = DockStyle.Fill;
			inner.Format = DateTimePickerFormat.Long;
			// Fires for assignments in code as well as for user picks, so setting Value to a
			// different date raises DateChanged.
			inner.ValueChanged += delegate
			{
				if (DateChanged != null)
				{
					DateChanged(this, EventArgs.Empty);
				}
			};
			Controls.Add(inner);
			// Starts 200 pixels wide and as tall as the inner picker prefers.
			Size = new Size(200, inner.PreferredSize.Height);
			BorderColor = BorderHotColor = ButtonBorderColor = ButtonBorderHotColor = ButtonPressedColor = Color.FromArgb(222, 217, 207);
			ButtonColor = Color.FromArgb(224, 231, 214);
			ButtonHotColor = Color.FromArgb(231, 231, 214);
			EditColor = Color.FromArgb(242, 242, 228);
			EditDisabledColor = EditReadOnlyColor = Color.FromArgb(238, 238, 225);
			EditFocusedColor = Color.White;
			TextColor = NegativeNumberColor = Color.Black;
			MaxLength = 32767;
			Mask = EditMask.Date;
			RegularExpression = string.Empty;
		}

		public DateTime Value
		{
			get { return inner.Value; }
			set
			{
				// Out-of-range dates are clamped rather than passed on, because DateTimePicker
				// rejects values outside MinDate and MaxDate; DateTime.MinValue, for example,
				// becomes inner.MinDate.
				if (value < inner.MinDate)
				{
					value = inner.MinDate;
				}
				if (value > inner.MaxDate)
				{
					value = inner.MaxDate;
				}
				inner.Value = value;
			}
		}

		public DateTimePickerFormat DateTimeFormat
		{
			get { return inner.Format; }
			set { inner.Format = value; }
		}

		public bool ReadOnly
		{
			// ReadOnly disables the inner picker, so a read-only date can neither be focused nor
			// opened.
			get { return !inner.Enabled; }
			set { inner.Enabled = !value; }
		}

		public bool AcceptsPlussKey { get; set; }
		public Color BorderColor { get; set; }
		public Color BorderHotColor { get; set; }
		public Color ButtonBorderColor { get; set; }
		public Color ButtonBorderHotColor { get; set; }
		public Color ButtonColor { get; set; }
		public Color ButtonHotColor { get; set; }
		public Color ButtonPressedColor { get; set; }
		public Color CalendarBackColor { get; set; }
		public Color CalendarForeColor { get; set; }
		public Color CalendarTitleBackColor { get; set; }
		public Color CalendarTitleForeColor { get; set; }
		public Color CalendarTrailingForeColor { get; set; }
		public CharacterCasing CharacterCasing { get; set; }
		public Color EditColor { get; set; }
		public Color EditDisabledColor { get; set; }
		public Color EditFocusedColor { get; set; }
		public Color EditReadOnlyColor { get; set; }
		public Color FlashColor { get; set; }
		public bool HideSelection { get; set; }
		public EditMask Mask { get; set; }
		public int MaxLength { get; set; }
		public Color NegativeNumberColor { get; set; }
		public bool ParentStyle { get; set; }
		public char PasswordChar { get; set; }
		public string RegularExpression { get; set; }
		public bool Required { get; set; }
		public bool ShowErrorProvider { get; set; }
		public HorizontalAlignment TextAlign { get; set; }

		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; ApplyColors(); }
		}

		protected override void OnStyleChanged()
		{
			ApplyColors();
		}

		/// <summary>Gives the inner picker the style's text colour.</summary>
		private void ApplyColors()
		{
			// A set Style wins over the control's own TextColor.
			Color fore = Style != null ? Style.TextColor : textColor;
			// Only fully opaque colours are passed on; any other colour leaves the picker's
			// current fore colour in place.
			if (fore.A == 255)
			{
				inner.ForeColor = fore;
			}
		}
	}
}
