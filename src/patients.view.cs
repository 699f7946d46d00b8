/*
 * Drives the patient grid and its paging spinners. Selecting a row stores the bound Patient in the
 * shared field and refreshes the patient controls. A double click also opens the patient tab,
 * adding it back if it was removed. Binding list property changes copy PagingList state back into
 * the spinners under the updatingPatientsPaging guard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using needle.Services.bradaza.Collections;
using needle.Appointments;

namespace needle.UI
{
    public partial class Needle
    {
        private void dataGridViewPatients_SelectionChanged(object sender, EventArgs e) {
            if (dataGridViewPatients.CurrentRow != null && dataGridViewPatients.CurrentRow.Selected) {
                // Using as yields null when the bound item is not a Patient, and that null is
                // passed on to NeedlePatientRefresh.
                Patient = dataGridViewPatients.CurrentRow.DataBoundItem as Patient;
                NeedlePatientRefresh(Patient);
            }
        }
        /// <summary>
        /// If the current row is not selected, the earlier Patient value is refreshed and opened.
        /// </summary>
        private void dataGridViewPatients_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (dataGridViewPatients.CurrentRow != null) {
                if (dataGridViewPatients.CurrentRow.Selected) {
                    Patient = dataGridViewPatients.CurrentRow.DataBoundItem as Patient;
                }
                NeedlePatientRefresh(Patient);
                NeedlePatient();
                if (!tabControlNeedle.TabPages.Contains(tabPagePatient))
                    tabControlNeedle.TabPages.Add(tabPagePatient);
                tabControlNeedle.SelectedTab = tabPagePatient;
            }
        }
        private void dataGridViewPatients_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e) {
        }
        private void bindingListPatients_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            bindingListPatients_UpdatePaging();
        }
        private void bindingListPatients_UpdatePaging() {
            // A null list disables the page and page-count spinners, while the page-size spinner
            // is left as it is.
            bool IsNull = (bindingListPatients == null);

            numericUpDownPagePatients.Enabled = numericUpDownPageCountPatients.Enabled = !IsNull;
            if (IsNull)
                return;

            // The guard makes the patient paging ValueChanged handlers ignore these writes.
            // Maximum is set before Value to keep Value within range, and the 0-based Page is
            // shown plus one.
            updatingPatientsPaging = true;
            numericUpDownPagePatients.Minimum = 1;
            numericUpDownPagePatients.Maximum = bindingListPatients.PagingList.PageCount;
            numericUpDownPagePatients.Value = bindingListPatients.PagingList.Page + 1;
            numericUpDownPageCountPatients.Minimum = 1;
            numericUpDownPageCountPatients.Value = bindingListPatients.PagingList.PageCount;
            numericUpDownPageSizePatients.Value = bindingListPatients.PagingList.PageSize;
            updatingPatientsPaging = false;
        }
    }
}
