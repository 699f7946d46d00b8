/*
 * Handles mouse clicks on month calendar days. A right click opens the image popup at the mouse
 * position, and a left click or left double click moves dateTimePickerCalendarDate to the clicked
 * day.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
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
        private void OnAppointments_Click(object sender, DayClickEventArgs e) {
            // The popup is placed at the mouse position, in screen coordinates.
            Point Caret = Control.MousePosition;
    
            if (e.Button == MouseButtons.Right) {
                imageListPopupAppointments.Show(Caret.X, Caret.Y);
            }

            if (e.Button == MouseButtons.Left) {
                // e.Date is a string parsed by DateTime.Parse in the current culture, which throws
                // if the text cannot be parsed. Taking .Date drops any time part, so the picker
                // lands on midnight of that day.
                dateTimePickerCalendarDate.Value = DateTime.Parse(e.Date).Date;
            }
        }
        private void OnAppointments_DoubleClick(object sender, DayClickEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                dateTimePickerCalendarDate.Value = DateTime.Parse(e.Date).Date;
            }
        }
        private void OnAppointments_MonthSelected(object sender, MonthChangedEventArgs e) {
        }
    }
}
