using System;
using System.Windows.Forms;

namespace needle.UI.Controls.Day
{
	/// <summary>
	/// The day view's selection tool: dragging with the left button from a selected time slot
	/// stretches the selection over the half hours passed, within the same day.
	/// </summary>
	public class DrawTool
	{
		private DateTime anchor;
		private bool dragging;

		/// <summary>The calendar whose selection the tool changes.</summary>
		public DayCalendar DayCalendar { get; set; }

		public virtual void MouseDown(MouseEventArgs e)
		{
			dragging = DayCalendar != null && e.Button == MouseButtons.Left && DayCalendar.SelectedAppointment == null;
			if (dragging) { anchor = DayCalendar.SelectionStart; }
		}

		public virtual void MouseMove(MouseEventArgs e)
		{
			if (!dragging || DayCalendar == null) { return; }
			DateTime time = DayCalendar.GetTimeAt(e.X, e.Y);
			time = anchor.Date + time.TimeOfDay;
			DayCalendar.SelectionStart = time < anchor ? time : anchor;
			DayCalendar.SelectionEnd = (time < anchor ? anchor : time).AddMinutes(30);
		}

		public virtual void MouseUp(MouseEventArgs e)
		{
			dragging = false;
		}
	}
}
