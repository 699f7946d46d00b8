/*
 * When the month calendar's day selection changes, this sizes the day view, clears the current
 * appointment and patient state, and reloads the appointments for the new selection.
 */
using System;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using needle.Appointments;
using needle.Services;
using needle.UI.Controls;
using needle.UI.Controls.Editor.Document;
using needle.UI.Controls.Month;

namespace needle.UI
{
    public partial class Needle
    {
        private void OnAppointments_SelectedChanged(object sender, DaySelectedEventArgs e) {
            // The day count is the number of selected days, at least 1 and at most
            // Define.Options.DaysToShow. With the option at 7: 3 days selected show 3, none show
            // 1, and 10 show 7.
            dayCalendarAppointments.DaysToShow =  
                (Define.Options.DaysToShow > monthCalendarAppointment.SelectedAppointments.Count) ?
                (monthCalendarAppointment.SelectedAppointments.Count == 0 ? 1 : monthCalendarAppointment.SelectedAppointments.Count) :
                Define.Options.DaysToShow;

            // Both releases run before the refresh, so the reload starts from cleared appointment
            // and patient state.
            NeedleAppointmentsRelease();
            NeedlePatientsRelease();

            NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
        }
    }
}
