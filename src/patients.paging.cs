/*
 * Pushes the patient page-size, page and page-count spinners into bindingListPatients.PagingList.
 * bindingListPatients_UpdatePaging in the patient view sets updatingPatientsPaging while it writes
 * these spinners itself.
 */
using System;
using System.Windows.Forms;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using needle.Appointments;
using needle.Services;
using needle.Services.bradaza.Collections;
using needle.UI.Controls;
using needle.UI.Controls.Editor.Document;

namespace needle.UI
{
    public partial class Needle
    {
        /// <summary>
        /// Patient paging handlers mirror the appointment ones and use the
        /// updatingPatientsPaging guard, and do nothing while there is no binding list.
        /// </summary>
        private void pageSizePatients_ValueChanged(object sender, EventArgs e) {
            if (bindingListPatients == null)
                return;
            if (updatingPatientsPaging)
                return;
            bindingListPatients.PagingList.PageSize = (int)numericUpDownPageSizePatients.Value;
        }
        private void pagePatients_ValueChanged(object sender, EventArgs e) {
            if (bindingListPatients == null)
                return;
            if (updatingPatientsPaging)
                return;
            // The spinner is 1-based and Page is 0-based, so a spinner value of 1 sets Page to 0.
            bindingListPatients.PagingList.Page = (int) numericUpDownPagePatients.Value - 1;
        }
        private void pageCountPatients_ValueChanged(object sender, EventArgs e) {
            if (bindingListPatients == null)
                return;
            if (updatingPatientsPaging)
                return;
            // Page count is passed straight through. What PagingList does with a changed count is
            // up to that class.
            bindingListPatients.PagingList.PageCount = (int)numericUpDownPageCountPatients.Value;
        }
    }
}
