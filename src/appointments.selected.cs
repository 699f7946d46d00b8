/*
 * Copies edits from the appointment and patient tab controls into the model. Each field handler
 * acts only while its own tab is selected. It first closes any in-place edit in the day calendar,
 * then writes the control's value to the day calendar's selected appointment or that appointment's
 * Patient. When the day calendar has nothing selected, it writes to the shared Appointment or
 * Patient field instead. With masking on, the shared Appointment then gets MaskColor, one of the
 * colours that NeedleAppointmentsUpdate recomputes on save. The date picker handler moves the
 * month view, the day view and the query picker to the chosen date.
 */
using System;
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
    public partial class Needle : Form
    {
        /// <summary>
        /// Any in-place edit is finished before the day view moves to another date.
        /// </summary>
        private void dateTimePickerCalendarDate_DateChanged(object sender, EventArgs e) {
            if (dayCalendarAppointments.CurrentlyEditing) 
                dayCalendarAppointments.FinishEditing(true);

            // Month and year are set one after the other on ActiveMonth, month first.
            monthCalendarAppointment.ActiveMonth.Month = dateTimePickerCalendarDate.Value.Month;
            monthCalendarAppointment.ActiveMonth.Year = dateTimePickerCalendarDate.Value.Year;

            dayCalendarAppointments.SelectDate = dateTimePickerCalendarDate.Value;
            // The query date picker follows the calendar date, so queries start from the day being
            // viewed.
            datePickerQueryAppointments.Value = dateTimePickerCalendarDate.Value;
        }
        /// <summary>
        /// This handler only closes a pending edit and writes no value into any appointment.
        /// </summary>
        private void dateTimePickerCita_ValueChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPageAppointment) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }
            }
        }
        /// <summary>
        /// Only a pending edit is closed here, and no duration is written to the model. With
        /// masking on, the shared Appointment is still marked with MaskColor.
        /// </summary>
        private void dateTimePickerDuration_ValueChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPageAppointment) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// The two write conditions exclude each other, so at most one target is updated: the day
        /// calendar's selected appointment, or the shared Appointment when the day calendar has
        /// nothing selected.
        /// </summary>
        private void checkBoxReceive_CheckedChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPageAppointment) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null) {
                    dayCalendarAppointments.SelectedAppointment.Receive = checkBoxReceive.Checked;
                }

                if (dayCalendarAppointments.SelectedAppointment == null  && Appointment != null)
                    Appointment.Receive = checkBoxReceive.Checked;

                // The mask colour is applied to the shared Appointment even when the value went to
                // the day calendar's selected appointment instead.
                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as Receive, for the Locked flag.
        /// </summary>
        private void checkBoxLocked_CheckedChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPageAppointment) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null) {
                    dayCalendarAppointments.SelectedAppointment.Locked = checkBoxLocked.Checked;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Appointment != null) 
                    Appointment.Locked = checkBoxLocked.Checked;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as Receive, for the Invoice flag.
        /// </summary>
        private void checkBoxInvoice_CheckedChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPageAppointment) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null) {
                    dayCalendarAppointments.SelectedAppointment.Invoice = checkBoxInvoice.Checked;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Appointment != null) 
                    Appointment.Invoice = checkBoxInvoice.Checked;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// The appointment's String is replaced with the full text of the appointment editor each
        /// time the document changes.
        /// </summary>
        private void textEditAppointmentDocument_DocumentChanged(object sender, DocumentEventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPageAppointment) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null) {
                    dayCalendarAppointments.SelectedAppointment.String = textEditAppointment.Text;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Appointment != null)
                    Appointment.String = textEditAppointment.Text;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// If the day calendar has a selected appointment with no Patient, nothing is written. The
        /// shared Patient is used only when no appointment is selected at all.
        /// </summary>
        private void textEditPatientDocument_DocumentChanged(object sender, DocumentEventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.Text = textEditPatient.Text;
                }

                // This fallback writes to the shared Patient field, but the mask colour below
                // still goes to the shared Appointment, not to the patient.
                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.Text = textEditPatient.Text;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as the patient document, for the patient Name.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.Name = textBoxName.Text;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.Name = textBoxName.Text;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        private void linkTextBoxName_TextChanged(object sender, EventArgs e) {
        }
        /// <summary>
        /// This runs on Validated, so the birth date is copied only after the picker passes
        /// validation, not on every change. It is stored in the patient's StartDate.
        /// </summary>
        private void datePickerBorn_Validated(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && 
                    dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.StartDate = datePickerBorn.Value;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.StartDate = datePickerBorn.Value;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as the patient document, for Work.
        /// </summary>
        private void textBoxWork_TextChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.Work = textBoxWork.Text;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.Work = textBoxWork.Text;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as the patient document, for Address.
        /// </summary>
        private void textBoxDireccion_TextChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.Address = textBoxDireccion.Text;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.Address = textBoxDireccion.Text;
                
                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        private void textBoxCODE_LostFocus(object sender, EventArgs e) {
        }
        /// <summary>
        /// This follows the same pattern as the patient document, for CODE, copied on every text
        /// change.
        /// </summary>
        private void textBoxCODE_TextChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.CODE = textBoxCODE.Text;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.CODE = textBoxCODE.Text;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
        private void linkTextBoxCODE_TextChanged(object sender, EventArgs e) {
        }
        /// <summary>
        /// This follows the same pattern as the patient document, for Phone.
        /// </summary>
        private void textBoxPhone_TextChanged(object sender, EventArgs e) {
            if (tabControlNeedle.SelectedTab == tabPagePatient) {
                if (dayCalendarAppointments.SelectedAppointment != null) {
                    if (dayCalendarAppointments.CurrentlyEditing)
                        dayCalendarAppointments.FinishEditing(true);
                }

                if (dayCalendarAppointments.SelectedAppointment != null && dayCalendarAppointments.SelectedAppointment.Patient != null) {
                    dayCalendarAppointments.SelectedAppointment.Patient.Phone = textBoxPhone.Text;
                }

                if (dayCalendarAppointments.SelectedAppointment == null && Patient != null)
                    Patient.Phone = textBoxPhone.Text;

                if (Define.Options.Mask && Appointment != null) {
                    Appointment.GradientBackColor = Define.Options.MaskColor;
                }
            }
        }
    }
}
