/*
 * Handles the grid of appointments on the patient tab. Selecting a row loads its bound Appointment
 * into the shared field and refreshes the appointment controls. A double click also prepares the
 * appointment view and switches to the appointment tab.
 */
using System;
using System.Windows.Forms;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using needle.Appointments;
using needle.Services;
using needle.UI.Controls;
using needle.UI.Controls.Editor.Document;

using needle.Services.bradaza.Collections;

namespace needle.UI
{
    public partial class Needle
    {
        private void dataGridViewAppointmentsPatient_SelectionChanged(object sender, EventArgs e) {
             if (dataGridViewAppointmentsPatient.CurrentRow != null && dataGridViewAppointmentsPatient.CurrentRow.Selected) {
                // Using as yields null when the bound item is not an Appointment, and that null is
                // what gets stored and refreshed.
                Appointment = dataGridViewAppointmentsPatient.CurrentRow.DataBoundItem as Appointment;
                NeedleAppointmentRefresh(Appointment);
            }
        }
        private void dataGridViewAppointmentsPatient_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (dataGridViewAppointmentsPatient.CurrentRow != null && dataGridViewAppointmentsPatient.CurrentRow.Selected) {
                Appointment = dataGridViewAppointmentsPatient.CurrentRow.DataBoundItem as Appointment;
                NeedleAppointmentRefresh(Appointment);
                NeedleAppointment();
                // The appointment tab is added back first if it has been removed from the tab
                // control, because it cannot be selected otherwise.
                if (!tabControlNeedle.TabPages.Contains(tabPageAppointment))
                    tabControlNeedle.TabPages.Add(tabPageAppointment);
                tabControlNeedle.SelectedTab = tabPageAppointment;
            }
        }
    }
}
