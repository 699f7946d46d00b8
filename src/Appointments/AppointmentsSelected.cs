using System;
using System.Collections;
using System.Collections.Generic;
using needle.UI.Controls.Month;

namespace needle.Appointments
{
	/// <summary>
	/// The days selected on the month calendar: one appointment template for each day, whose
	/// Date is the day.
	/// </summary>
	public class AppointmentsSelected : IEnumerable
	{
		private readonly List<IAppointment> items = new List<IAppointment>();

		internal AppointmentsSelected()
		{
		}

		/// <summary>A copy of the calendar's current selection.</summary>
		public AppointmentsSelected(MonthCalendar calendar)
		{
			if (calendar != null)
				items.AddRange(calendar.SelectedAppointments.items);
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IAppointment this[int index]
		{
			get { return items[index]; }
		}

		public void Add(IAppointment appointment)
		{
			items.Add(appointment);
		}

		internal bool Remove(DateTime day)
		{
			return items.RemoveAll(a => a.Date.Date == day.Date) > 0;
		}

		internal void Clear()
		{
			items.Clear();
		}

		internal bool Contains(DateTime day)
		{
			return items.Exists(a => a.Date.Date == day.Date);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
