using System;
using System.Windows.Forms;

namespace needle.UI.Controls.Month
{
	/// <summary>The key that, held while clicking, adds a day to the selection or removes it.</summary>
	public enum mcExtendedSelectionKey
	{
		None,
		Control,
		Shift,
		Alt
	}

	/// <summary>Horizontal alignment of header, footer and weekday texts.</summary>
	public enum mcTextAlign
	{
		Left,
		Center,
		Right
	}

	/// <summary>How the footer writes today's date.</summary>
	public enum mcTodayFormat
	{
		Short,
		Long
	}

	/// <summary>Where the date sits in its day cell (both horizontally and vertically).</summary>
	public enum mcItemAlign
	{
		Near,
		Center,
		Far
	}

	/// <summary>How many days can be selected.</summary>
	public enum mcSelectionMode
	{
		None,
		One,
		MultiMixed
	}

	/// <summary>Weekday names: one letter, shortest, three letters or the full name.</summary>
	public enum mcDayFormat
	{
		Single,
		Short,
		Tree,
		Long
	}

	public delegate void DayClickEventHandler(object sender, DayClickEventArgs e);

	public delegate void DaySelectedEventHandler(object sender, DaySelectedEventArgs e);

	public delegate void MonthChangedEventHandler(object sender, MonthChangedEventArgs e);

	/// <summary>A click on a day: the mouse button and the day as a short date string.</summary>
	public class DayClickEventArgs : EventArgs
	{
		public DayClickEventArgs(MouseButtons button, string date)
		{
			Button = button;
			Date = date;
		}

		public MouseButtons Button { get; private set; }
		public string Date { get; private set; }
	}

	/// <summary>The selected days changed (see MonthCalendar.SelectedAppointments).</summary>
	public class DaySelectedEventArgs : EventArgs
	{
	}

	/// <summary>The month shown changed (see MonthCalendar.ActiveMonth).</summary>
	public class MonthChangedEventArgs : EventArgs
	{
	}
}
