/*
 * Drives the main appointment grid and its paging spinners. Selecting a row stores the bound
 * Appointment in the shared field and refreshes the appointment controls. A double click also
 * opens the appointment tab. Whenever the binding list raises PropertyChanged,
 * bindingListAppointments_UpdatePaging copies PagingList state back into the spinners while
 * updatingAppointmentsPaging is set, so the paging ValueChanged handlers skip those writes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using needle.Appointments;
using needle.Services.bradaza.Collections;

namespace needle.UI
{
    public partial class Needle
    {
        private void dataGridViewAppointments_SelectionChanged(object sender, EventArgs e) {
            if (dataGridViewAppointments.CurrentRow != null && dataGridViewAppointments.CurrentRow.Selected) {
                Appointment = dataGridViewAppointments.CurrentRow.DataBoundItem as Appointment;
                NeedleAppointmentRefresh(Appointment);
            }
        }
        private void dataGridViewAppointments_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e) {
        }
        private void bindingListAppointments_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            bindingListAppointments_UpdatePaging();
        }
        /// <summary>
        /// If the current row is not selected, Appointment keeps its earlier value, and that
        /// earlier appointment is refreshed and opened instead.
        /// </summary>
        private void dataGridViewAppointments_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (dataGridViewAppointments.CurrentRow != null) {
                if (dataGridViewAppointments.CurrentRow.Selected) {
                    Appointment = dataGridViewAppointments.CurrentRow.DataBoundItem as Appointment;
                }
                NeedleAppointmentRefresh(Appointment);
                NeedleAppointment();
                if (!tabControlNeedle.TabPages.Contains(tabPageAppointment))
                    tabControlNeedle.TabPages.Add(tabPageAppointment);
                tabControlNeedle.SelectedTab = tabPageAppointment;
            }
        }
        private void bindingListAppointments_UpdatePaging() {
            // A null list disables the page and page-count spinners. The page-size spinner keeps
            // its enabled state.
            bool IsNull = (bindingListAppointments == null);

            numericUpDownPageAppointments.Enabled = numericUpDownPageCountAppointments.Enabled = !IsNull;
            if (IsNull)
                return;

            updatingAppointmentsPaging = true;
            // Minimum and Maximum are set before Value, because NumericUpDown throws when Value
            // lies outside its range. Page is 0-based, so Page 0 shows as 1.
            numericUpDownPageAppointments.Minimum = 1;
            numericUpDownPageAppointments.Maximum = bindingListAppointments.PagingList.PageCount;
            numericUpDownPageAppointments.Value = bindingListAppointments.PagingList.Page + 1;
            numericUpDownPageCountAppointments.Minimum = 1;
            numericUpDownPageCountAppointments.Value = bindingListAppointments.PagingList.PageCount;
            numericUpDownPageSizeAppointments.Value = bindingListAppointments.PagingList.PageSize;
            updatingAppointmentsPaging = false;
        }
    }
}
