using System;
using System.Drawing;
using System.Windows.Forms;
using needle.Appointments;

namespace needle.UI.Controls.Day
{
	/// <summary>
	/// Paints the parts of a <see cref="DayCalendar"/>: the colours and font are set by the owner,
	/// the control works out where each part goes.
	/// </summary>
	public abstract class AbstractRenderer
	{
		private Font font;

		/// <summary>Text colour of the hour labels.</summary>
		public Color HourColor { get; set; }

		/// <summary>Text colour of the day headers.</summary>
		public Color HeaderColor { get; set; }

		/// <summary>Background of the day headers.</summary>
		public Color HeaderColorOn { get; set; }

		/// <summary>Background of the hour column.</summary>
		public Color HoursBackColor { get; set; }

		/// <summary>Background of the slots of Saturdays and Sundays.</summary>
		public Color WeekendBackColor { get; set; }

		/// <summary>Font of every text drawn; the default control font when set to null.</summary>
		public Font Font
		{
			get { return font ?? Control.DefaultFont; }
			set { font = value; }
		}

		/// <summary>Draws the header cell of one day.</summary>
		public abstract void DrawHeader(Graphics g, Rectangle rect, DateTime date);

		/// <summary>Draws the label cell of one hour (two half-hour rows high).</summary>
		public abstract void DrawHourLabel(Graphics g, Rectangle rect, int hour);

		/// <summary>Draws the half-hour slot that starts at time.</summary>
		public abstract void DrawSlot(Graphics g, Rectangle rect, DateTime time, bool working, bool selected);

		/// <summary>Draws one appointment in its rectangle.</summary>
		public abstract void DrawAppointment(Graphics g, Rectangle rect, IAppointment appointment, bool selected);
	}
}
