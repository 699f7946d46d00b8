/*
 * Builds the status message for the selected calendar days, writes appointment changes to the db4o
 * database through client, and creates new appointments on the selected days from an image popup
 * choice. NeedleAppointmentsMessage counts the shared Appointments collection and checks how many
 * days the month calendar has selected to choose a Spanish message, then hands it to NotifyText.
 * Both NeedleAppointmentsUpdate overloads make the same pass over each appointment: recolour it
 * when masking is on, clear IsNew, store it if nothing matches it, refresh it, and then commit
 * once for the whole batch. OnAppointments_New adds appointments marked new, with the new colour,
 * to both the calendar control and Appointments.
 */
using System;
using System.Collections.Generic;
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
        /// The counts come from the shared Appointments collection and the month calendar's
        /// selection, not from list; list only decides whether a message is built at all. With a
        /// null list no branch runs, so an empty message is still passed to NotifyText and
        /// returned.
        /// </summary>
        private string NeedleAppointmentsMessage(AppointmentsSelected list) {
            string message = string.Empty;

            if (list != null) {
                // With exactly one day selected, the empty message names that day from
                // dateTimePickerCalendarDate: the weekday and month names are formatted in the
                // current culture, and the day is written as a number. Any other selection count
                // gets the generic message.
                if (Appointments == null || Appointments.Count == 0) {
                    if (monthCalendarAppointment.SelectedAppointments.Count == 1)
                        message = 
                            "No hay citas el " + 
                            dateTimePickerCalendarDate.Value.ToString("dddd") + ", " + 
                            dateTimePickerCalendarDate.Value.Day + 
                            " de " + 
                            dateTimePickerCalendarDate.Value.ToString("MMMM") + 
                            ".";
                    else
                        message = "No hay citas señaladas.";
                } else {
                    // Count picks singular or plural: 1 gives "cita", 2 or more gives "citas".
                    // Only when a single day is selected is the picker's long date appended.
                    if (monthCalendarAppointment.SelectedAppointments.Count == 1) 
                        message = 
                            "Hay " + (Appointments.Count > 1 ?
                            Appointments.Count + " citas para el " + 
                                    dateTimePickerCalendarDate.Value.ToLongDateString() + ". " : 
                                    Appointments.Count + " cita para el " + 
                                    dateTimePickerCalendarDate.Value.ToLongDateString() + ". ");
                    else
                        message = 
                            "Hay " + (Appointments.Count > 1 ?
                                    Appointments.Count + " citas señaladas." : 
                                    Appointments.Count + " cita señalada.");
                
                    // Only when the Locked option is on is the pending count added.
                    // QueryAppointmentsCollectionsUnlockedDatabase is called again for each
                    // comparison and again for the text, so the number shown comes from the last
                    // of those calls.
                    if (Define.Options.Locked) {
                        if (QueryAppointmentsCollectionsUnlockedDatabase().Count == 0) {
                            message += "  No hay citas pendientes.";
                        } else if (QueryAppointmentsCollectionsUnlockedDatabase().Count == 1) {
                            message += " " + 
                                QueryAppointmentsCollectionsUnlockedDatabase().Count.ToString() + 
                                " de ellas pendiente.";
                        } else { 
                            message += " " + 
                                QueryAppointmentsCollectionsUnlockedDatabase().Count.ToString() + 
                                " de ellas pendientes.";
                        }
                    }
                }
            }

            NotifyText("needle", message);

            return message;
        }
        /// <summary>
        /// The progress maximum is Count + 1, so an empty list still gets a maximum above zero. The
        /// bar moves once per appointment, so for 3 appointments Maximum is 4 and Value reaches 3.
        /// It is reset and hidden before the commit.
        /// </summary>
        private IList<IAppointment> NeedleAppointmentsUpdate(IList<IAppointment> list) {
            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = list.Count + 1;
    
            IObjectSet patients;
            foreach (IAppointment appointment in list) {
                // Only appointments whose colour is the mask, new or patient colour are
                // recomputed; any other colour is kept. The order of steps sets the priority: the
                // default colour first, then the patient colour if a patient is linked, then the
                // invoice colour over both. An invoiced appointment with a patient therefore ends
                // with InvoiceColor.
                if (Define.Options.Mask) {
                    if (
                        appointment.GradientBackColor == Define.Options.MaskColor ||
                        appointment.GradientBackColor == Define.Options.NewColor ||
                        appointment.GradientBackColor == Define.Options.PatientColor) {
                        appointment.GradientBackColor = Define.Options.DefaultColor;

                        if (appointment.Patient != null) {
                            appointment.GradientBackColor = Define.Options.PatientColor;
                        }

                        if (appointment.Invoice) {
                            appointment.GradientBackColor = Define.Options.InvoiceColor;
                        }
                    }
                }

                // IsNew is cleared before the store, so the saved state is no longer marked as
                // new.
                appointment.IsNew = false;

                // The appointment is activated at depth 0 and then used as a query-by-example
                // template with Get. Set stores it only when that query returns nothing, so an
                // appointment that already matches is not stored a second time. It is then
                // refreshed at depth 0.
                client.Ext().Activate(appointment, 0);
                patients = client.Get(appointment);
                if (!patients.HasNext()) {
                    client.Set(appointment);
                }

                client.Ext().Refresh(appointment, 0);
                progressBarAppointments.Value += 1;
            } 

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;

            // A failed commit is rolled back and the user is told; the caller gets the list back.
            try {
                client.Commit();
            } catch (Exception ex) {
                client.Rollback();
                needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show("No se pudieron guardar las citas. " + ex.Message, styleGuideNeedle);
            }

            return list;
        }
        /// <summary>
        /// This overload walks the selected days and processes every appointment that the month
        /// calendar holds for each day's Date. The progress bar advances once per selected day, not
        /// once per appointment, so two days holding five appointments give Maximum 3 and a final
        /// Value of 2.
        /// </summary>
        private AppointmentsSelected NeedleAppointmentsUpdate(AppointmentsSelected list) {
            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = list.Count + 1;

            IObjectSet patients;
            foreach (IAppointment selected in list) {
                foreach (IAppointment appointment in 
                    monthCalendarAppointment.Appointments.AppointmentInfo(selected.Date)) {
                    if (Define.Options.Mask) {
                        if (
                            appointment.GradientBackColor == Define.Options.MaskColor ||
                            appointment.GradientBackColor == Define.Options.NewColor ||
                            appointment.GradientBackColor == Define.Options.PatientColor) {
                            appointment.GradientBackColor = Define.Options.DefaultColor;

                            if (appointment.Patient != null) {
                                appointment.GradientBackColor = Define.Options.PatientColor;
                            }

                            if (appointment.Invoice) {
                                appointment.GradientBackColor = Define.Options.InvoiceColor;
                            }
                        }
                    }

                    appointment.IsNew = false;

                    client.Ext().Activate(appointment, 0);
                    patients = client.Get(appointment);
                    if (!patients.HasNext()) {
                        client.Set(appointment);
                    }

                    client.Ext().Refresh(appointment, 0);
                }
                progressBarAppointments.Value += 1;
            } 

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;

            // There is one commit for all days. On failure it rolls back and shows the message,
            // and the same list object is returned in either case.
            try {
                client.Commit();
            } catch (Exception ex) {
                client.Rollback();
                needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show("No se pudieron guardar las citas. " + ex.Message, styleGuideNeedle);
            }

            return list;
        }

        /// <summary>
        /// A SelectedItem of -1 means nothing was chosen in the popup. The handler then returns
        /// before the progress bar or any appointment is touched.
        /// </summary>
        private void OnAppointments_New(object sender, ImageListPopupEventArgs e) {
            if (e.SelectedItem == -1)
                return;

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            
            progressBarAppointments.Maximum = monthCalendarAppointment.SelectedAppointments.Count + 1;

            // The handler creates one appointment for each selected day. Each start is the
            // selected entry's Date plus the current time of day, and each end is 30 minutes
            // later. If it is now 14:20, the appointment runs from 14:20 to 14:50 on that day.
            // Recurrence is ByDay and the price comes from Define.Options.Price.
            if (monthCalendarAppointment.SelectedAppointments.Count > 0) {
                foreach (IAppointment selected in monthCalendarAppointment.SelectedAppointments) {
                    Appointment appointment = new Appointment();

                    appointment.Date = selected.Date;
                    appointment.StartDate = 
                        selected.Date.Add(DateTime.Now.TimeOfDay);
                    appointment.EndDate = 
                        selected.Date.Add(DateTime.Now.TimeOfDay).AddMinutes(30);
                    appointment.String = "Cita para el " + appointment.Date.ToLongDateString();
                    appointment.Price = Define.Options.Price;
                    appointment.IsNew = true;
                    appointment.GradientBackColor = Define.Options.NewColor;
                    appointment.Recurrence = mcDayInfoRecurrence.ByDay;

                    // The chosen image is shown in all three picture boxes, once for each
                    // appointment created.
                    pictureBoxPatient.Image = e.SelectedImage;
                    pictureBoxAppointments.Image = e.SelectedImage;
                    pictureBoxAppointment.Image = e.SelectedImage;

                    appointment.ImageID = e.SelectedItem;

                    // If assigning Image throws, the appointment keeps a null image, but ImageID
                    // is still set to the popup index.
                    try {
                        appointment.Image = e.SelectedImage;
                    } catch {
                        appointment.Image = null;
                    }

                    // The appointment goes into both the calendar control and the shared
                    // Appointments collection. Because it carries IsNew and NewColor, a later
                    // NeedleAppointmentsUpdate pass with masking on will recolour it.
                    monthCalendarAppointment.AddAppointmentInfo(appointment);

                    Appointments.Add(appointment);
                    progressBarAppointments.Value += 1;
                }
            } else if (monthCalendarAppointment.SelectedAppointments.Count == 1) {
                 // This branch builds a single appointment from the first selected entry, with the
                 // same fields as the loop above, and sets IsNew and NewColor again after adding
                 // it.
                 Appointment appointment = new Appointment();

                appointment.Date = monthCalendarAppointment.SelectedAppointments[0].Date;
                appointment.StartDate = 
                    monthCalendarAppointment.SelectedAppointments[0].Date.Add(DateTime.Now.TimeOfDay);
                appointment.EndDate = 
                    monthCalendarAppointment.SelectedAppointments[0].Date.Add(DateTime.Now.TimeOfDay).AddMinutes(30);
                appointment.String = "Cita para el " + appointment.Date.ToLongDateString();
                appointment.Price = Define.Options.Price;
                appointment.IsNew = true;
                appointment.GradientBackColor = Define.Options.NewColor;
                appointment.Recurrence = mcDayInfoRecurrence.ByDay;

                pictureBoxPatient.Image = e.SelectedImage;
                pictureBoxAppointments.Image = e.SelectedImage;
                pictureBoxAppointment.Image = e.SelectedImage;

                appointment.ImageID = e.SelectedItem;

                try {
                    appointment.Image = e.SelectedImage;
                } catch {
                    appointment.Image = null;
                }

                monthCalendarAppointment.AddAppointmentInfo(appointment);

                Appointments.Add(appointment);
                appointment.IsNew = true;
                appointment.GradientBackColor = Define.Options.NewColor;
            }

            // The bar is reset and hidden whether or not any appointment was added.
            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;
        }
    }
}
