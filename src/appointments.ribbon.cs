/*
 * Ribbon buttons forward to the matching menu-button handlers, passing this as the sender and null
 * event arguments, so both entry points run the same code.
 */
using System;
using System.Security;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using needle.Appointments;
using needle.Services;
using needle.UI.Controls;
using needle.UI.Controls.Editor.Document;

namespace needle.UI
{
    public partial class Needle
    {
        /// <summary>
        /// The handlers reached from here receive null for e, so they must not read their event
        /// arguments.
        /// </summary>
        private void OnRibbonMenuButtonAppointmentsSave_Click(object sender, EventArgs e) {
            OnMenuButtonAppointmentsSave_Click(this, null);
        }
        private void OnRibbonMenuButtonAppointmentEdit_Click(object sender, EventArgs e) {
            OnMenuButtonAppointmentEdit_Click(this, null);
        }
        private void OnRibbonMenuButtonAppointmentNew_Click(object sender, EventArgs e) {
            OnMenuButtonAppointmentNew_Click(this, null);
        }

        private void OnRibbonMenuButtonPatientEdit_Click(object sender, EventArgs e) {
            OnMenuButtonPatientEdit_Click(this, null);
        }
        private void OnRibbonMenuButtonPatientNew_Click(object sender, EventArgs e) {
            OnMenuButtonPatientNew_Click(this, null);
        }
    }
}
