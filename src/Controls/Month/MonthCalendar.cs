/*
 * Draws a month as a header, a row of weekday names, a column of week numbers, a six-by-seven grid
 * of days and an optional footer with today's date, and turns mouse and key input into month
 * changes and day selection. Measure recomputes the layout rectangles from the client area and
 * fonts, and every hit test and paint calls it first, so Cell, Arrow and DayAt always use the
 * current size. The shown month, the day under the mouse, the selected days and the appointment
 * markers are fields that paint reads and input handlers change. Any change ends in Invalidate,
 * and OnPaint redraws everything from that state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using needle.Appointments;

namespace needle.UI.Controls.Month
{
	/// <summary>
	/// A month calendar: header, weekday names, week numbers and a 6x7 grid of days. Clicking a day
	/// selects it (with the extended-selection key, adds or removes it); days holding appointments
	/// are marked.
	/// </summary>
	public class MonthCalendar : Control
	{
		/// <summary>
		/// Always midnight on the first day of a month. FirstCell and the grid are built from it,
		/// and only SetMonth changes it.
		/// </summary>
		private DateTime shown = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		/// <summary>
		/// The day under the mouse. DateTime.MinValue means no day, and no grid cell can hold that
		/// value.
		/// </summary>
		private DateTime hot = DateTime.MinValue;
		private readonly AppointmentInfoCollection appointments = new AppointmentInfoCollection();
		private readonly AppointmentsSelected selected = new AppointmentsSelected();
		private DateTimeFormatInfo dateTimeFormat;
		private Color borderColor = SystemColors.ControlDark, todayColor = Color.Red;
		private ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid;
		private ImageList imageList;
		private bool showTrailingDates = true, selectTrailingDates = true, showFocus = true, showFooter = true, showToday = true;
		private Rectangle headerRect, weekdayRect, numberRect, gridRect, footerRect;
		/// <summary>
		/// Modifiers seen in this control's own key events. ExtendedKeyHeld ORs them with
		/// Control.ModifierKeys.
		/// </summary>
		private Keys heldKeys;

		public MonthCalendar()
		{
			// Selectable lets the control take the focus on a click, so its own key events can
			// report the extended-selection key.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.Selectable, true);
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
			ForeColor = SystemColors.WindowText;
			ActiveMonth = new ActiveMonth(this);
			Header = new Header(this);
			Footer = new Footer(this);
			Month = new Month(this);
			Weekdays = new Weekday(this);
			Weeknumbers = new Weeknumber(this);
			Culture = CultureInfo.CurrentCulture;
			MinDate = DateTime.MinValue;
			MaxDate = DateTime.MaxValue;
			SelectionMode = mcSelectionMode.MultiMixed;
			ExtendedSelectionKey = mcExtendedSelectionKey.Control;
		}

		public event DayClickEventHandler DayClick;
		public event DayClickEventHandler DayDoubleClick;
		public event DaySelectedEventHandler DaySelected;
		public event MonthChangedEventHandler MonthChanged;

		public ActiveMonth ActiveMonth { get; private set; }
		public Header Header { get; private set; }
		public Footer Footer { get; private set; }
		public Month Month { get; private set; }
		public Weekday Weekdays { get; private set; }
		public Weeknumber Weeknumbers { get; private set; }

		/// <summary>The selected days: one appointment template each, whose Date is the day.</summary>
		public AppointmentsSelected SelectedAppointments
		{
			get { return selected; }
		}

		/// <summary>The appointments added with AddAppointmentInfo.</summary>
		public AppointmentInfoCollection Appointments
		{
			get { return appointments; }
		}

		/// <summary>The names and first weekday used; null (the default) means the current culture's.</summary>
		public DateTimeFormatInfo DateTimeFormat
		{
			get { return dateTimeFormat ?? CultureInfo.CurrentCulture.DateTimeFormat; }
			set { dateTimeFormat = value; Invalidate(); }
		}

		public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
		public ButtonBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		public Color TodayColor { get { return todayColor; } set { todayColor = value; Invalidate(); } }
		/// <summary>Gives the image drawn in a day for its first appointment's ImageID.</summary>
		public ImageList ImageList { get { return imageList; } set { imageList = value; Invalidate(); } }
		public bool ShowTrailingDates { get { return showTrailingDates; } set { showTrailingDates = value; Invalidate(); } }
		/// <summary>Whether the shown days of the neighbouring months can be clicked and selected.</summary>
		public bool SelectTrailingDates { get { return selectTrailingDates; } set { selectTrailingDates = value; } }
		/// <summary>Highlights the day under the mouse with Month.Colors.Focus.</summary>
		public bool ShowFocus { get { return showFocus; } set { showFocus = value; Invalidate(); } }
		public bool ShowFooter { get { return showFooter; } set { showFooter = value; Invalidate(); } }
		public bool ShowToday { get { return showToday; } set { showToday = value; Invalidate(); } }
		public mcSelectionMode SelectionMode { get; set; }
		public mcExtendedSelectionKey ExtendedSelectionKey { get; set; }
		/// <summary>Held only.</summary>
		public CultureInfo Culture { get; set; }
		/// <summary>Held only: dates are not limited.</summary>
		public DateTime MinDate { get; set; }
		/// <summary>Held only: dates are not limited.</summary>
		public DateTime MaxDate { get; set; }
		/// <summary>Held only.</summary>
		public bool Theme { get; set; }

		protected override Size DefaultSize
		{
			get { return new Size(220, 170); }
		}

		internal DateTime ShownMonth
		{
			get { return shown; }
		}

		/// <summary>Shows another month and raises MonthChanged when it differs.</summary>
		internal void SetMonth(int year, int month)
		{
			// Year 1 and year 9999 are refused because the grid starts up to six days before the
			// 1st and runs 42 days. Those days, and the later AddDays calls, must stay inside
			// DateTime's range.
			if (month < 1 || month > 12)
				throw new ArgumentOutOfRangeException("month");
			if (year < 2 || year > 9998)
				throw new ArgumentOutOfRangeException("year");
			DateTime value = new DateTime(year, month, 1);
			// Setting the month already shown causes no repaint and no MonthChanged event.
			if (value == shown)
				return;
			shown = value;
			Invalidate();
			if (MonthChanged != null)
				MonthChanged(this, new MonthChangedEventArgs());
		}

		public void AddAppointmentInfo(Appointment appointment)
		{
			if (appointment == null)
				throw new ArgumentNullException("appointment");
			appointments.Add(appointment);
			Invalidate();
		}

		public void ResetAppointmentInfo()
		{
			appointments.Clear();
			Invalidate();
		}

		/// <summary>The appointments added for the day of date (a new list).</summary>
		public IList<IAppointment> GetAppointmentInfo(DateTime date)
		{
			return appointments.Get(date);
		}

		/// <summary>The bounds of the cell of date, or Rectangle.Empty when the day is not shown.</summary>
		internal Rectangle GetDayRectangle(DateTime date)
		{
			Measure();
			// Days from the top-left cell give the cell index. Example: if the grid starts on 28
			// April, 3 May is index 5, which is row 0, column 5.
			int i = (date.Date - FirstCell()).Days;
			return i >= 0 && i < 42 && IsShown(date.Date) ? Cell(i) : Rectangle.Empty;
		}

		private DateTime FirstCell()
		{
			// Steps back to the first weekday. If the 1st is a Wednesday (3) and weeks start on
			// Monday (1), (3 - 1 + 7) % 7 = 2 days back. If the 1st is a Sunday (0), it is (0 - 1
			// + 7) % 7 = 6 days back, and a whole grid row belongs to the previous month.
			return shown.AddDays(-(((int)shown.DayOfWeek - (int)DateTimeFormat.FirstDayOfWeek + 7) % 7));
		}

		private bool IsShown(DateTime day)
		{
			// Days of the shown month are always drawn. Neighbouring-month days are drawn only
			// when ShowTrailingDates is set.
			return showTrailingDates || day.Month == shown.Month;
		}

		private bool IsSelectable(DateTime day)
		{
			// Neighbouring-month days can be clicked only when they are both shown and selectable.
			return day.Month == shown.Month || (showTrailingDates && selectTrailingDates);
		}

		private void Measure()
		{
			// When a border is drawn, the one-pixel frame is removed before the areas are laid
			// out.
			Rectangle r = ClientRectangle;
			if (borderStyle != ButtonBorderStyle.None)
				r.Inflate(-1, -1);
			// The week-number column width comes from its font, and the weekday row and the grid
			// start right of it.
			int numbers = Weeknumbers.Font.Height + 6;
			int footer = showFooter ? Footer.Font.Height + 4 : 0;
			headerRect = new Rectangle(r.X, r.Y, r.Width, Header.Font.Height + 6);
			weekdayRect = new Rectangle(r.X + numbers, headerRect.Bottom, Math.Max(0, r.Width - numbers), Weekdays.Font.Height + 4);
			// The footer top is never above the weekday row's bottom, so the grid height never
			// goes negative on a small control. It can shrink to zero.
			footerRect = new Rectangle(r.X, Math.Max(weekdayRect.Bottom, r.Bottom - footer), r.Width, footer);
			gridRect = Rectangle.FromLTRB(weekdayRect.X, weekdayRect.Bottom, weekdayRect.Right, footerRect.Top);
			numberRect = Rectangle.FromLTRB(r.X, gridRect.Top, gridRect.Left, gridRect.Bottom);
		}

		/// <summary>Cell i of the grid (row i / 7, column i % 7); the cells tile the grid exactly.</summary>
		private Rectangle Cell(int i)
		{
			// Edges use integer division of the grid size, so neighbouring cells share an edge
			// with no gaps or overlap. Example: with a width of 200, column 2 runs from 2*200/7 =
			// 57 to 3*200/7 = 85.
			int c = i % 7, r = i / 7;
			return Rectangle.FromLTRB(
				gridRect.X + c * gridRect.Width / 7, gridRect.Y + r * gridRect.Height / 6,
				gridRect.X + (c + 1) * gridRect.Width / 7, gridRect.Y + (r + 1) * gridRect.Height / 6);
		}

		private Rectangle Arrow(bool next)
		{
			int size = headerRect.Height;
			// Each arrow is a square as tall as the header, 2 pixels in from the left edge
			// (previous) or the right edge (next).
			return new Rectangle(next ? headerRect.Right - size - 2 : headerRect.X + 2, headerRect.Y, size, size);
		}

		private bool DayAt(Point point, out DateTime day)
		{
			Measure();
			DateTime first = FirstCell();
			// Hit-tests all 42 cells. A hit on a hidden or unselectable day still returns false,
			// but day is set to that cell's date.
			for (int i = 0; i < 42; i++)
			{
				day = first.AddDays(i);
				if (Cell(i).Contains(point))
					return IsShown(day) && IsSelectable(day);
			}
			day = DateTime.MinValue;
			return false;
		}

		private bool ExtendedKeyHeld()
		{
			Keys key = ExtendedSelectionKey == mcExtendedSelectionKey.Control ? Keys.Control :
				ExtendedSelectionKey == mcExtendedSelectionKey.Shift ? Keys.Shift :
				ExtendedSelectionKey == mcExtendedSelectionKey.Alt ? Keys.Alt : Keys.None;
			// Example: with Control as the key, a Ctrl press seen by either source gives true. The
			// mode that maps to Keys.None never counts as held.
			return key != Keys.None && ((ModifierKeys | heldKeys) & key) == key;
		}

		/// <summary>
		/// The modifier keys are also followed from the calendar's own key events (it takes the
		/// focus on a click), besides Control.ModifierKeys.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			heldKeys = e.Modifiers;
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			Keys released = e.KeyCode == Keys.ControlKey ? Keys.Control : e.KeyCode == Keys.ShiftKey ? Keys.Shift : e.KeyCode == Keys.Menu ? Keys.Alt : Keys.None;
			// The key being released is masked out, so heldKeys does not keep a modifier that has
			// just come up.
			heldKeys = e.Modifiers & ~released;
			base.OnKeyUp(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			// Key-up events don't reach an unfocused control, so held modifiers are forgotten
			// here.
			heldKeys = Keys.None;
			base.OnLostFocus(e);
		}

		/// <summary>
		/// Updates the selection for a click on day; true when it changed. A right click keeps a
		/// selection that already holds the day, so the popup it opens works on all selected days.
		/// </summary>
		private bool SelectDay(DateTime day, MouseButtons button)
		{
			// A None selection mode, or a button other than left or right, leaves the selection
			// unchanged.
			if (SelectionMode == mcSelectionMode.None || (button != MouseButtons.Left && button != MouseButtons.Right))
				return false;
			if (button == MouseButtons.Right && selected.Contains(day))
				return false;
			// With the extended key in MultiMixed mode, a selected day is removed. An unselected
			// day falls through and is added without clearing the others. Any other mode or click
			// replaces the selection with this one day.
			if (SelectionMode == mcSelectionMode.MultiMixed && ExtendedKeyHeld())
			{
				if (selected.Remove(day))
				{
					Invalidate();
					return true;
				}
			}
			else if (selected.Count == 1 && selected.Contains(day))
				return false;
			else
				selected.Clear();
			// A selected day is stored as a new Appointment whose Date, StartDate and EndDate all
			// hold the day.
			Appointment template = new Appointment();
			template.Date = template.StartDate = template.EndDate = day;
			selected.Add(template);
			Invalidate();
			return true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Taking the focus here is what lets OnKeyDown and OnKeyUp follow the modifier keys.
			if (CanFocus && !Focused)
				Focus();
			// The second press of a double click is reported by OnMouseDoubleClick.
			if (e.Clicks > 1)
				return;
			Measure();
			// The arrows are tested before the grid, but only left clicks on them change the
			// month.
			if (Header.MonthSelectors && e.Button == MouseButtons.Left && (Arrow(false).Contains(e.Location) || Arrow(true).Contains(e.Location)))
			{
				DateTime month = shown.AddMonths(Arrow(true).Contains(e.Location) ? 1 : -1);
				// This range check mirrors SetMonth's, so clicking past year 2 or 9998 does
				// nothing instead of throwing.
				if (month.Year >= 2 && month.Year <= 9998)
					SetMonth(month.Year, month.Month);
				return;
			}
			DateTime day;
			if (!DayAt(e.Location, out day))
				return;
			bool changed = SelectDay(day, e.Button);
			// A right click opens the program's popup that adds appointments to the selected days, so
			// the selection is announced first. A left click moves the program's date picker, which the
			// DaySelected handler then names, so DayClick comes first.
			if (changed && e.Button == MouseButtons.Right && DaySelected != null)
				DaySelected(this, new DaySelectedEventArgs());
			if (DayClick != null)
				DayClick(this, new DayClickEventArgs(e.Button, day.ToShortDateString()));
			if (changed && e.Button != MouseButtons.Right && DaySelected != null)
				DaySelected(this, new DaySelectedEventArgs());
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			DateTime day;
			if (DayAt(e.Location, out day) && DayDoubleClick != null)
				DayDoubleClick(this, new DayClickEventArgs(e.Button, day.ToShortDateString()));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			DateTime day;
			if (!showFocus || !DayAt(e.Location, out day))
				day = DateTime.MinValue;
			// Repaints only when the hot day changes, not on every mouse move.
			if (day != hot)
			{
				hot = day;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hot = DateTime.MinValue;
			Invalidate();
		}

		private static void DrawText(Graphics g, string text, Font font, Color color, Rectangle bounds, StringAlignment horizontal, StringAlignment vertical)
		{
			// NoWrap with EllipsisCharacter keeps each text on one line and cuts it with an
			// ellipsis when it does not fit.
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			using (SolidBrush brush = new SolidBrush(color))
			{
				format.Alignment = horizontal;
				format.LineAlignment = vertical;
				format.Trimming = StringTrimming.EllipsisCharacter;
				g.DrawString(text, font, brush, bounds, format);
			}
		}

		// mcTextAlign and mcItemAlign list Near, Center and Far in StringAlignment's order.
		private static StringAlignment Align(mcTextAlign align)
		{
			return (StringAlignment)align;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			DateTimeFormatInfo format = DateTimeFormat;
			DateTime first = FirstCell(), today = DateTime.Today;
			Measure();
			if (headerRect.Width > 0)
				PaintHeader(g, format);
			for (int c = 0; c < 7; c++)
			{
				// DayNames is indexed from Sunday (0), so column c shows day (FirstDayOfWeek + c)
				// % 7. Example: with Monday first, column 0 is 1 (Monday) and column 6 is 0
				// (Sunday). The last branch uses the first letter of the long name.
				int d = ((int)format.FirstDayOfWeek + c) % 7;
				string name = Weekdays.Format == mcDayFormat.Long ? format.DayNames[d] :
					Weekdays.Format == mcDayFormat.Tree ? format.AbbreviatedDayNames[d] :
					Weekdays.Format == mcDayFormat.Short ? format.ShortestDayNames[d] : format.DayNames[d].Substring(0, 1);
				Rectangle cell = Cell(c);
				DrawText(g, name, Weekdays.Font, Weekdays.TextColor, Rectangle.FromLTRB(cell.X + 1, weekdayRect.Y, cell.Right - 3, weekdayRect.Bottom), Align(Weekdays.Align), StringAlignment.Center);
			}
			using (Pen pen = new Pen(Weekdays.TextColor))
				g.DrawLine(pen, weekdayRect.X, weekdayRect.Bottom - 1, weekdayRect.Right, weekdayRect.Bottom - 1);
			if (Month.BackgroundImage != null && gridRect.Width > 0 && gridRect.Height > 0)
				g.DrawImage(Month.BackgroundImage, gridRect);
			// The week of a row is the week of its day that decides the week's year under the rule.
			int pick = format.CalendarWeekRule == CalendarWeekRule.FirstDay ? 6 : format.CalendarWeekRule == CalendarWeekRule.FirstFourDayWeek ? 3 : 0;
			for (int r = 0; r < 6; r++)
			{
				DateTime row = first.AddDays(r * 7);
				// A row is skipped only when both its first and last days are hidden. This can
				// happen only when trailing dates are off.
				if (!IsShown(row) && !IsShown(row.AddDays(6)))
					continue;
				Rectangle cell = Cell(r * 7);
				int week = format.Calendar.GetWeekOfYear(row.AddDays(pick), format.CalendarWeekRule, format.FirstDayOfWeek);
				DrawText(g, week.ToString(), Weeknumbers.Font, Weeknumbers.TextColor, new Rectangle(numberRect.X, cell.Y, numberRect.Width, cell.Height), StringAlignment.Center, StringAlignment.Center);
			}
			for (int i = 0; i < 42; i++)
			{
				DateTime day = first.AddDays(i);
				if (IsShown(day))
					PaintDay(g, format, day, Cell(i), day == today);
			}
			if (showFooter && footerRect.Height > 0)
				DrawText(g, today.ToString(Footer.Format == mcTodayFormat.Long ? format.LongDatePattern : format.ShortDatePattern, format),
					Footer.Font, ForeColor, Rectangle.Inflate(footerRect, -3, 0), Align(Footer.Align), StringAlignment.Center);
			// The border is drawn last so it lies over the header, grid and footer.
			if (borderStyle != ButtonBorderStyle.None)
				ControlPaint.DrawBorder(g, ClientRectangle, borderColor, borderStyle);
		}

		private void PaintHeader(Graphics g, DateTimeFormatInfo format)
		{
			// mcGradientMode lists None and then LinearGradientMode's values in order.
			using (Brush brush = Header.GradientMode == mcGradientMode.None ? (Brush)new SolidBrush(Header.BackColorInit) :
				new LinearGradientBrush(headerRect, Header.BackColorInit, Header.BackColorEnd, (LinearGradientMode)((int)Header.GradientMode - 1)))
				g.FillRectangle(brush, headerRect);
			// Without arrows the caption spans the header less 3 pixels on each side. With arrows
			// it fits between them.
			Rectangle text = Rectangle.Inflate(headerRect, -3, 0);
			if (Header.MonthSelectors)
			{
				text = Rectangle.FromLTRB(Arrow(false).Right, headerRect.Y, Arrow(true).Left, headerRect.Bottom);
				using (SolidBrush brush = new SolidBrush(Header.TextColor))
				{
					for (int side = 0; side < 2; side++)
					{
						Rectangle a = Arrow(side == 1);
						// dir flips the triangle. Example: for a 20-pixel arrow, s = 5, and the
						// next arrow's tip is 5 pixels right of the centre, with its base 2 pixels
						// left of it.
						int cx = a.X + a.Width / 2, cy = a.Y + a.Height / 2, s = Math.Max(2, a.Height / 4), dir = side == 1 ? 1 : -1;
						g.FillPolygon(brush, new Point[] { new Point(cx - dir * s / 2, cy - s), new Point(cx - dir * s / 2, cy + s), new Point(cx + dir * s, cy) });
					}
				}
			}
			// An empty Header.Text gives the culture's month name followed by the year.
			string caption = string.IsNullOrEmpty(Header.Text) ? format.GetMonthName(shown.Month) + " " + shown.Year : Header.Text;
			DrawText(g, caption, Header.Font, Header.TextColor, text, Align(Header.Align), StringAlignment.Center);
		}

		private void PaintDay(Graphics g, DateTimeFormatInfo format, DateTime day, Rectangle cell, bool isToday)
		{
			int ph = Month.Padding.Horizontal, pv = Month.Padding.Vertical;
			// Padding is split evenly on both sides of the cell. The box is kept at least 2 by 2
			// pixels, so the drawing calls below get positive sizes.
			Rectangle box = new Rectangle(cell.X + ph / 2, cell.Y + pv / 2, Math.Max(2, cell.Width - ph), Math.Max(2, cell.Height - pv));
			// Selected days take the Selected colours even when under the mouse. Otherwise the hot
			// day gets the Focus colours when ShowFocus is on.
			MonthStateColors state = selected.Contains(day) ? Month.Colors.Selected : showFocus && day == hot ? Month.Colors.Focus : null;
			if (state != null)
			{
				using (SolidBrush brush = new SolidBrush(state.BackColor))
					g.FillRectangle(brush, box);
				using (Pen pen = new Pen(state.Border))
					g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
			}
			// The today frame is a 2-pixel pen inset by one pixel, drawn over any state fill.
			if (showToday && isToday)
				using (Pen pen = new Pen(todayColor, 2))
					g.DrawRectangle(pen, box.X + 1, box.Y + 1, box.Width - 2, box.Height - 2);
			Color color = day.Month == shown.Month ? ForeColor : SystemColors.GrayText;
			Font font = Month.DateFont;
			// Only the first appointment added for the day decides the mark and its image.
			IAppointment info = appointments.First(day);
			if (info != null)
			{
				// This bold font is created for each marked day and disposed right after the
				// number is drawn. Month.DateFont itself is never disposed here.
				font = new Font(font, FontStyle.Bold);
				// An ImageID inside the ImageList wins. Otherwise the appointment's own Image is
				// used. With neither, a 4-pixel dot in the text colour marks the day.
				Image image = imageList != null && info.ImageID >= 0 && info.ImageID < imageList.Images.Count ? imageList.Images[info.ImageID] : info.Image;
				int size = Math.Min(16, Math.Min(box.Width, box.Height) - 2);
				if (image != null && size > 0)
					g.DrawImage(image, box.X + 1, box.Y + (box.Height - size) / 2, size, size);
				else
					using (SolidBrush brush = new SolidBrush(color))
						g.FillEllipse(brush, box.X + 2, box.Bottom - 6, 4, 4);
			}
			StringAlignment align = (StringAlignment)Month.DateAlign;
			DrawText(g, day.Day.ToString(), font, color, Rectangle.Inflate(box, -1, 0), align, align);
			if (info != null)
				font.Dispose();
			// The month abbreviation goes in the corner away from the date. It is placed Far when
			// the date is Near, and Near otherwise.
			if (Month.ShowMonthInDay && day.Day == 1)
				DrawText(g, format.GetAbbreviatedMonthName(day.Month), Month.TextFont, color, Rectangle.Inflate(box, -1, 0),
					Month.DateAlign == mcItemAlign.Near ? StringAlignment.Far : StringAlignment.Near, StringAlignment.Near);
		}
	}
}
