/*
 * Pushes the appointment paging spinners into bindingListAppointments.PagingList. Each handler
 * does nothing when there is no binding list, or while updatingAppointmentsPaging is set.
 * bindingListAppointments_UpdatePaging sets that flag while it writes these spinners itself, so
 * its writes are not fed back into the list.
 */
using System;
using System.Windows.Forms;
using needle.Appointments;
using needle.Services.bradaza.Collections;

namespace needle.UI
{
    public partial class Needle
    {
        /// <summary>
        /// Being static, this guard is shared by every Needle instance, not held per form.
        /// </summary>
        private static bool        updatingAppointmentsPaging;
        private void pageSizeAppointments_ValueChanged(object sender, EventArgs e) {
            if (bindingListAppointments == null)
                return;
            if (updatingAppointmentsPaging)
                return;
            bindingListAppointments.PagingList.PageSize = (int)numericUpDownPageSizeAppointments.Value;
        }
        private void pageAppointments_ValueChanged(object sender, EventArgs e) {
            if (bindingListAppointments == null)
                return;
            if (updatingAppointmentsPaging)
                return;
            // The spinner counts pages from 1 and PagingList counts from 0, so a spinner value of
            // 3 sets Page to 2.
            bindingListAppointments.PagingList.Page = (int) numericUpDownPageAppointments.Value - 1;
        }
        private void pageCountAppointments_ValueChanged(object sender, EventArgs e) {
            if (bindingListAppointments == null)
                return;
            if (updatingAppointmentsPaging)
                return;
            bindingListAppointments.PagingList.PageCount = (int)numericUpDownPageCountAppointments.Value;
        }
    }
}
