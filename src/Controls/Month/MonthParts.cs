/*
 * Holds the settings objects a MonthCalendar exposes for its parts, and the per-day store of
 * appointment markers. Each settings class keeps a reference to its calendar and calls its
 * Invalidate from every setter that changes the look, so a change shows on the next paint.
 * ActiveMonth has no state of its own and routes reads and writes through the calendar's shown
 * month.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using needle.Appointments;

namespace needle.UI.Controls.Month
{
	/// <summary>The month and year the calendar shows.</summary>
	public class ActiveMonth
	{
		private readonly MonthCalendar owner;

		internal ActiveMonth(MonthCalendar owner)
		{
			this.owner = owner;
		}

		public int Month
		{
			// Both setters go through SetMonth, so its range checks and the MonthChanged event
			// apply. Setting Month keeps the shown year, and setting Year keeps the shown month.
			get { return owner.ShownMonth.Month; }
			set { owner.SetMonth(owner.ShownMonth.Year, value); }
		}

		public int Year
		{
			get { return owner.ShownMonth.Year; }
			set { owner.SetMonth(value, owner.ShownMonth.Month); }
		}
	}

	/// <summary>The appointments marked on the calendar, by day.</summary>
	public class AppointmentInfoCollection
	{
		/// <summary>
		/// Keyed by the date part only, so appointments at different times of one day share a list.
		/// A list exists only once something is added, so it is never empty.
		/// </summary>
		private readonly Dictionary<DateTime, List<IAppointment>> days = new Dictionary<DateTime, List<IAppointment>>();

		internal AppointmentInfoCollection()
		{
		}

		/// <summary>The appointments added for the day of date.</summary>
		public IEnumerable<IAppointment> AppointmentInfo(DateTime date)
		{
			return Get(date);
		}

		internal List<IAppointment> Get(DateTime date)
		{
			List<IAppointment> list;
			// Callers get a copy, so changing the returned list never changes the stored
			// appointments. A day without appointments gives a new empty list.
			return days.TryGetValue(date.Date, out list) ? new List<IAppointment>(list) : new List<IAppointment>();
		}

		internal IAppointment First(DateTime date)
		{
			List<IAppointment> list;
			// The earliest-added appointment of the day, or null. This null is what tells PaintDay
			// to draw no marker.
			return days.TryGetValue(date.Date, out list) ? list[0] : null;
		}

		internal void Add(IAppointment appointment)
		{
			List<IAppointment> list;
			// Duplicates are not checked, so adding the same appointment twice stores it twice.
			if (!days.TryGetValue(appointment.Date.Date, out list))
				days[appointment.Date.Date] = list = new List<IAppointment>();
			list.Add(appointment);
		}

		internal void Clear()
		{
			days.Clear();
		}
	}

	/// <summary>The title bar: text or month name, colours and the previous/next month arrows.</summary>
	public class Header
	{
		private readonly MonthCalendar owner;
		private mcTextAlign align = mcTextAlign.Center;
		private Color backColorInit = SystemColors.ActiveCaption, backColorEnd = SystemColors.GradientActiveCaption;
		private Color textColor = SystemColors.ActiveCaptionText;
		private Font font;
		private mcGradientMode gradientMode = mcGradientMode.None;
		private bool monthSelectors = true;
		private string text;

		internal Header(MonthCalendar owner)
		{
			this.owner = owner;
			// A bold copy of the calendar's font at construction. Setting null falls back to the
			// calendar's Font, which is not bold.
			font = new Font(owner.Font, FontStyle.Bold);
		}

		public mcTextAlign Align { get { return align; } set { align = value; owner.Invalidate(); } }
		public Color BackColorInit { get { return backColorInit; } set { backColorInit = value; owner.Invalidate(); } }
		public Color BackColorEnd { get { return backColorEnd; } set { backColorEnd = value; owner.Invalidate(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; owner.Invalidate(); } }
		public Font Font { get { return font; } set { font = value ?? owner.Font; owner.Invalidate(); } }
		public mcGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; owner.Invalidate(); } }
		public bool MonthSelectors { get { return monthSelectors; } set { monthSelectors = value; owner.Invalidate(); } }
		public string Text { get { return text; } set { text = value; owner.Invalidate(); } }
		/// <summary>Held only: no month menu is shown.</summary>
		public bool MonthContextMenu { get; set; }
	}

	/// <summary>The bottom line with today's date (MonthCalendar.ShowFooter).</summary>
	public class Footer
	{
		private readonly MonthCalendar owner;
		private mcTextAlign align = mcTextAlign.Center;
		private Font font;
		private mcTodayFormat format = mcTodayFormat.Short;

		internal Footer(MonthCalendar owner)
		{
			this.owner = owner;
			// The calendar's font is taken once here, so later changes to the calendar's Font do
			// not reach the footer unless Font is set again.
			font = owner.Font;
		}

		public mcTextAlign Align { get { return align; } set { align = value; owner.Invalidate(); } }
		public Font Font { get { return font; } set { font = value ?? owner.Font; owner.Invalidate(); } }
		public mcTodayFormat Format { get { return format; } set { format = value; owner.Invalidate(); } }
	}

	/// <summary>The day cells: fonts, date alignment, padding, colours and background image.</summary>
	public class Month
	{
		private readonly MonthCalendar owner;
		private Image backgroundImage;
		private mcItemAlign dateAlign = mcItemAlign.Center;
		private Font dateFont, textFont;
		private bool showMonthInDay;

		internal Month(MonthCalendar owner)
		{
			this.owner = owner;
			// Both fonts start as the calendar's current font. Setting either to null restores the
			// calendar's Font at that moment.
			dateFont = textFont = owner.Font;
			Colors = new MonthColors(owner);
			Padding = new MonthPadding(owner);
		}

		public MonthColors Colors { get; private set; }
		public MonthPadding Padding { get; private set; }
		public Image BackgroundImage { get { return backgroundImage; } set { backgroundImage = value; owner.Invalidate(); } }
		public mcItemAlign DateAlign { get { return dateAlign; } set { dateAlign = value; owner.Invalidate(); } }
		public Font DateFont { get { return dateFont; } set { dateFont = value ?? owner.Font; owner.Invalidate(); } }
		/// <summary>The font of the month name written in the first day of a month (ShowMonthInDay).</summary>
		public Font TextFont { get { return textFont; } set { textFont = value ?? owner.Font; owner.Invalidate(); } }
		public bool ShowMonthInDay { get { return showMonthInDay; } set { showMonthInDay = value; owner.Invalidate(); } }
	}

	/// <summary>Colours of the day under the mouse (Focus) and of the selected days.</summary>
	public class MonthColors
	{
		internal MonthColors(MonthCalendar owner)
		{
			// The first colour is the fill and the second the border. PaintDay uses Selected over
			// Focus when a day is both.
			Focus = new MonthStateColors(owner, Color.FromArgb(225, 232, 246), Color.FromArgb(152, 180, 226));
			Selected = new MonthStateColors(owner, Color.FromArgb(193, 210, 238), Color.FromArgb(49, 106, 197));
		}

		public MonthStateColors Focus { get; private set; }
		public MonthStateColors Selected { get; private set; }
	}

	/// <summary>Fill and border colour of a day in one state.</summary>
	public class MonthStateColors
	{
		private readonly MonthCalendar owner;
		private Color backColor, border;

		internal MonthStateColors(MonthCalendar owner, Color backColor, Color border)
		{
			this.owner = owner;
			this.backColor = backColor;
			this.border = border;
		}

		public Color BackColor { get { return backColor; } set { backColor = value; owner.Invalidate(); } }
		public Color Border { get { return border; } set { border = value; owner.Invalidate(); } }
	}

	/// <summary>Space in pixels between the day cells.</summary>
	public class MonthPadding
	{
		private readonly MonthCalendar owner;
		/// <summary>
		/// Each value is the total space in pixels, and PaintDay puts half on each side of a day.
		/// Negative values are clamped to 0.
		/// </summary>
		private int horizontal = 2, vertical = 2;

		internal MonthPadding(MonthCalendar owner)
		{
			this.owner = owner;
		}

		public int Horizontal { get { return horizontal; } set { horizontal = Math.Max(0, value); owner.Invalidate(); } }
		public int Vertical { get { return vertical; } set { vertical = Math.Max(0, value); owner.Invalidate(); } }
	}

	/// <summary>The row of weekday names.</summary>
	public class Weekday
	{
		private readonly MonthCalendar owner;
		private mcTextAlign align = mcTextAlign.Center;
		private Font font;
		/// <summary>
		/// Short selects ShortestDayNames in MonthCalendar.OnPaint.
		/// </summary>
		private mcDayFormat format = mcDayFormat.Short;
		private Color textColor = SystemColors.ControlText;

		internal Weekday(MonthCalendar owner)
		{
			this.owner = owner;
			font = owner.Font;
		}

		public mcTextAlign Align { get { return align; } set { align = value; owner.Invalidate(); } }
		public Font Font { get { return font; } set { font = value ?? owner.Font; owner.Invalidate(); } }
		public mcDayFormat Format { get { return format; } set { format = value; owner.Invalidate(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; owner.Invalidate(); } }
		/// <summary>Held only: the weekday row is not shaded.</summary>
		public mcGradientMode GradientMode { get; set; }
	}

	/// <summary>The column of week numbers.</summary>
	public class Weeknumber
	{
		private readonly MonthCalendar owner;
		private Font font;
		private Color textColor = SystemColors.GrayText;

		internal Weeknumber(MonthCalendar owner)
		{
			this.owner = owner;
			font = owner.Font;
		}

		public Font Font { get { return font; } set { font = value ?? owner.Font; owner.Invalidate(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; owner.Invalidate(); } }
	}
}
