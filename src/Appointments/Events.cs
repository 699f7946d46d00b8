/*
 * Holds the recurrence and gradient choices of the day view and the event types it raises: one
 * announcing an appointment typed into a free slot, and one asking handlers to supply the
 * appointments of a date range.
 */
using System;
using System.Collections.Generic;

namespace needle.Appointments
{
	public enum mcDayInfoRecurrence
	{
		Once,
		Daily,
		WorkDay,
		ByDay,
		ByWorkWeek
	}

	public enum mcGradientMode
	{
		None,
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal
	}

	public delegate void NewAppointmentEventHandler(object sender, NewAppointmentEventArgs args);

	public delegate void ResolveAppointmentsEventHandler(object sender, ResolveAppointmentsEventArgs args);

	/// <summary>An appointment typed into an empty slot of the day view.</summary>
	public class NewAppointmentEventArgs : EventArgs
	{
		public NewAppointmentEventArgs(string subject, DateTime startDate, DateTime endDate)
		{
			Subject = subject;
			StartDate = startDate;
			EndDate = endDate;
		}

		public string Subject { get; private set; }
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }
	}

	/// <summary>Asks for the appointments of the days from StartDate to EndDate.</summary>
	public class ResolveAppointmentsEventArgs : EventArgs
	{
		public ResolveAppointmentsEventArgs(DateTime startDate, DateTime endDate)
		{
			StartDate = startDate;
			EndDate = endDate;
			// Starts with an empty, never-null list so each handler can add its appointments to it
			// directly.
			Appointments = new List<IAppointment>();
		}

		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }
		public List<IAppointment> Appointments { get; set; }
	}
}
