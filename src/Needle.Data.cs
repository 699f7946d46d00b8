/*
 * Partial Needle form code that keeps the open patient and appointment in step with the db4o
 * database and the day and month calendars. Update and delete methods go through the shared client
 * with a commit, rolling back and telling the user when the commit throws. Calendar events create,
 * resolve, select and recolour appointments and call the refresh methods to fill the editing
 * fields. Release methods close any in-place edit, unbind the property grid and null the shared
 * Patient, Appointment, Patients and Appointments state. The list refresh methods rebuild
 * Appointments and Patients from query results, then post a Spanish status line through
 * NotifyText.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using needle.Appointments;

using needle.UI;
using needle.UI.Controls;
using needle.UI.Controls.Day;
using needle.UI.Controls.Editor;
using needle.UI.Controls.Editor.Document;
using needle.UI.Controls.Flat.Windows.Forms;
using needle.UI.Controls.Month;
using needle.UI.Controls.TextBox;

using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;

using Microsoft.Office.Interop.Excel;
using Microsoft.VisualBasic;

using MessageBox = needle.UI.Controls.Flat.Windows.Forms.MessageBox;
using Point = System.Drawing.Point;

#endregion

namespace needle.UI
{
    public partial class Needle : Form
    {

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// Makes the given patient the current Patient and copies its fields into the link boxes
        /// and the patient page, or clears them and disposes the patient tab when patient is null.
        /// It returns its argument unchanged, so OnAppointment_Insert can nest it around the lookup
        /// and store the result.
        /// </summary>
        private IPatient NeedlePatientRefresh(IPatient patient)
        {
            this.Patient = patient;

            if (patient != null)
            {
                // Refresh and the Activate at the end both go through the db4o extended container
                // with depth 0, bracketing the field copies below.
                client.Ext().Refresh(patient, 0);

                // The link boxes on the appointment side and the text boxes on the patient page
                // below both receive the patient's name and code.
                if (patient != null) { linkTextBoxName.Text = patient.Name; }
                else if (Appointment != null)
                {
                    if (Appointment.Patient != null) { linkTextBoxName.Text = patient.Name; }
                    else { linkTextBoxName.Text = string.Empty; }
                }

                if (patient != null) { linkTextBoxCODE.Text = patient.CODE; }
                else if (Appointment != null)
                {
                    if (Appointment.Patient != null) { linkTextBoxCODE.Text = patient.CODE; }
                    else { linkTextBoxCODE.Text = string.Empty; }
                }

                // Patient is the property set from this same argument at the top, so this reads
                // the same object as the lines around it.
                textBoxName.Text = Patient.Name;
                textBoxCODE.Text = patient.CODE;

                textBoxPhone.Text = patient.Phone;
                textBoxDireccion.Text = patient.Address;
                textBoxWork.Text = patient.Work;

                // The patient's StartDate feeds the birth date picker.
                datePickerBorn.Value = patient.StartDate;
                textEditPatient.Text = patient.Text;

                client.Ext().Activate(patient, 0);
            }
            else
            {
                // With an appointment open, the link boxes keep their text on a null patient, so a
                // subject typed into the calendar stays visible.
                if (Appointment == null)
                {
                    linkTextBoxName.Text = string.Empty;
                    linkTextBoxCODE.Text = string.Empty;
                }

                textBoxCODE.Text = string.Empty;

                textBoxPhone.Text = string.Empty;
                textBoxDireccion.Text = string.Empty;
                textBoxWork.Text = string.Empty;

                // A null patient resets the birth date picker to the current date and time, since
                // a DateTimePicker cannot be left blank.
                datePickerBorn.Value = DateTime.Now;
                textEditPatient.Text = string.Empty;

                // After removal and disposal the field is nulled, so later checks here and in
                // NeedlePatientRelease see no page; it stays null until a new page is assigned.
                if (tabPagePatient != null)
                {
                    if (tabControlNeedle.TabPages.Contains(tabPagePatient)) { tabControlNeedle.TabPages.Remove(tabPagePatient); }
                    tabPagePatient.Dispose();
                    tabPagePatient = null;
                }
            }  

            // The patient status message is posted only when no appointment is open.
            if(Appointment == null) { NeedlePatientMessage(patient); }

            return patient;
        }

        /// <summary>
        /// Asks for confirmation, then removes the current Appointment from the database.
        /// Appointment and the Appointments list are left as they are by this method.
        /// </summary>
        private void NeedleAppointmentDelete()
        {
            if (MessageBox.Show(this, "Desea eliminar cita?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, styleGuideNeedle) == DialogResult.Yes)
            {
                // An in-place edit is closed with FinishEditing(false) before deleting, whereas
                // every release method below passes true.
                if (dayCalendarAppointments.CurrentlyEditing) { dayCalendarAppointments.FinishEditing(false); }

                if (Appointment != null)
                {
                    client.Ext().Activate(Appointment, 0);

                    // Get queries with the appointment as a template; only a match leads to Delete
                    // and Purge, which also drops the object from the container's reference cache.
                    // Commit runs in either case.
                    IObjectSet result = client.Get(Appointment);
                    if (result.HasNext())
                    {
                        client.Delete(Appointment);
                        client.Ext().Purge(Appointment);
                    }

                    // A failed commit rolls the transaction back and says so; the appointment
                    // then stays in the database.
                    try { client.Commit(); }
                    catch (Exception ex) { client.Rollback(); MessageBox.Show("No se pudo eliminar la cita. " + ex.Message, styleGuideNeedle); }
                }
            }
        }

        /// <summary>
        /// Same confirm, find, delete, purge and commit steps as the appointment delete, applied to
        /// the current Patient, with no calendar edit to finish. Appointments linked to this
        /// patient are not touched here.
        /// </summary>
        private void NeedlePatientDelete()
        {
            if (MessageBox.Show(this, "Desea eliminar paciente?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, styleGuideNeedle) == DialogResult.Yes)
            {
                if (Patient != null)
                {
                    client.Ext().Activate(Patient, 0);

                    IObjectSet result = client.Get(Patient);
                    if (result.HasNext())
                    {
                        client.Delete(Patient);
                        client.Ext().Purge(Patient);
                    }

                    try { client.Commit(); }
                    catch (Exception ex) { client.Rollback(); MessageBox.Show("No se pudo eliminar el paciente. " + ex.Message, styleGuideNeedle); }
                }
            }
        }

        /// <summary>
        /// Saves one appointment: normalises its colour when masking is on, stores it if the
        /// template query finds nothing, refreshes it and commits. The progress bar runs three
        /// steps, ending at 3 of 3 before it is reset and hidden, and the wait cursor covers the
        /// whole call.
        /// </summary>
        private IAppointment NeedleAppointmentUpdate(IAppointment appointment)
        {
            this.Cursor = Cursors.WaitCursor;

            // Value is zeroed before Maximum is set, and the three increments below bring it
            // exactly to Maximum.
            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = 3;

            progressBarAppointments.Value++;

            // Memory management
            client.Ext().Activate(appointment, 0);

            // Mask, new and patient colours mark a working state; on save they are replaced by a
            // derived colour and any other colour is kept. Default comes first, a linked patient
            // overrides it and Invoice overrides both, so a masked appointment with a patient and
            // Invoice true ends as InvoiceColor.
            if (Define.Options.Mask)
            {
                if (appointment.GradientBackColor == Define.Options.MaskColor ||
                    appointment.GradientBackColor == Define.Options.NewColor ||
                    appointment.GradientBackColor == Define.Options.PatientColor)
                {
                    appointment.GradientBackColor = Define.Options.DefaultColor;

                    if (appointment.Patient != null) { appointment.GradientBackColor = Define.Options.PatientColor; }
                    if (appointment.Invoice) { appointment.GradientBackColor = Define.Options.InvoiceColor; }
                }
            }
            // IsNew is cleared before storing; OnAppointment_Insert sets it to true on each
            // appointment it creates.
            appointment.IsNew = false;

            // Set is called only when Get finds no stored match, so an appointment is added to the
            // database once.
            IObjectSet result = client.Get(appointment);
            if (!result.HasNext()) { client.Set(appointment); }

            // Refresh
            client.Ext().Refresh(appointment, 0);
            // Second of three progress steps, between the store and the commit.
            progressBarAppointments.Value++;

            // On failure the transaction is rolled back and the user is told; the method still
            // returns the same object.
            try { client.Commit(); }
            catch (Exception ex) { client.Rollback(); MessageBox.Show("No se pudo guardar la cita. " + ex.Message, styleGuideNeedle); }
            // Third step: Value now equals Maximum (3) just before the bar is reset and hidden.
            progressBarAppointments.Value++;

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;
           
            this.Cursor = Cursors.Default;

            return appointment;
        }

        /// <summary>
        /// Patient counterpart of NeedleAppointmentUpdate, with the same three-step progress bar,
        /// template check, refresh and commit, and no colour handling.
        /// </summary>
        private IPatient NeedlePatientUpdate(IPatient patient)
        {
            this.Cursor = Cursors.WaitCursor;

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = 3;

            progressBarAppointments.Value++;

            // Memory management
            client.Ext().Activate(patient, 0);

            // A new patient is stored with Set only when the template query returns nothing.
            IObjectSet result = client.Get(patient);
            if (!result.HasNext()) { client.Set(patient); }

            // Refresh
            client.Ext().Refresh(patient, 0);
            progressBarAppointments.Value++;

            try { client.Commit(); }
            catch (Exception ex) { client.Rollback(); MessageBox.Show("No se pudo guardar el paciente. " + ex.Message, styleGuideNeedle); }
            progressBarAppointments.Value++;

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;
           
            this.Cursor = Cursors.Default;

            return patient;
        }

        /// <summary>
        /// Hands the code list to the appointment's code box and the link code box when the
        /// AutoComplete option is on; with it off, nothing changes. Both boxes share the same
        /// collection object, which is also returned.
        /// </summary>
        private AutoCompleteStringCollection NeedlePatientsCodeAutoCompleteRefresh(AutoCompleteStringCollection list)
        {
            if (Define.Options.AutoComplete)
            {
                // Appointment
                textBoxCODE.Me.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textBoxCODE.Me.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // textBoxCODE exposes its inner text box through Me, so the autocomplete settings
                // go on that inner control.
                textBoxCODE.Me.AutoCompleteCustomSource = list;

                // Patient
                linkTextBoxCODE.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                linkTextBoxCODE.AutoCompleteSource = AutoCompleteSource.CustomSource;
                linkTextBoxCODE.AutoCompleteCustomSource = list;
            }

            return list;
        }

        /// <summary>
        /// Shares one name list among the day calendar, both name boxes and the two search boxes,
        /// again only when AutoComplete is on. NeedlePatientsAutoCompleteRelease later clears it
        /// from four of these controls.
        /// </summary>
        private AutoCompleteStringCollection NeedlePatientsNameAutoCompleteRefresh(AutoCompleteStringCollection list)
        {
            if (Define.Options.AutoComplete)
            {
                // Appointment
                dayCalendarAppointments.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                dayCalendarAppointments.AutoCompleteSource = AutoCompleteSource.CustomSource;
                dayCalendarAppointments.AutoCompleteCustomSource = list;

                // Appointment
                textBoxName.Me.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textBoxName.Me.AutoCompleteSource = AutoCompleteSource.CustomSource;
                textBoxName.Me.AutoCompleteCustomSource = list;

                // Patient
                linkTextBoxName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                linkTextBoxName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                linkTextBoxName.AutoCompleteCustomSource = list;

                // Search
                promptedTextBoxAppointmentsSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                promptedTextBoxAppointmentsSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
                promptedTextBoxAppointmentsSearch.AutoCompleteCustomSource = list;

                promptedTextBoxPatientsSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                promptedTextBoxPatientsSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
                promptedTextBoxPatientsSearch.AutoCompleteCustomSource = list;
            }

            return list;
        }

        /// <summary>
        /// Finds a patient by name. The appointment's own patient wins on a case-insensitive match;
        /// with no appointment, the current Patient is returned whatever the name.
        /// </summary>
        private IPatient NeedlePatientLookup(string name)
        {
            // With an appointment open, its linked patient is checked first; otherwise the
            // database query decides.
            if (Appointment != null)
            {
                if (Appointment.Patient != null)
                {
                    // Throws NullReferenceException when the linked patient has no name or the name given
                    // is null; the caller in OnAppointment_Insert catches that.
                    if (Appointment.Patient.Name.ToLower() == name.ToLower()) { return Appointment.Patient; }
                    else
                    {
                        // QueryPatientDatabase is called with an empty code and the name; on a
                        // match it runs a second time and that second result is returned. For
                        // example, a linked patient named "Ana" and name "ANA" return the linked
                        // patient without any query.
                        if (QueryPatientDatabase(string.Empty, name) != null) { return QueryPatientDatabase(string.Empty, name); }
                        else { return null;}
                    }
                }
                else
                {
                    if (QueryPatientDatabase(string.Empty, name) != null) { return QueryPatientDatabase(string.Empty, name); }
                    else { return null; }
                }
            }
            else
            {
                // A null current Patient falls through to the name query.
                if (Patient != null) { return Patient; }
                else
                {
                    if (QueryPatientDatabase(string.Empty, name) != null) { return QueryPatientDatabase(string.Empty, name); }
                    else { return null; }
                }
            }
        }

        /// <summary>
        /// Finds a patient by code; the appointment's own patient wins on a case-insensitive match.
        /// </summary>
        private IPatient NeedlePatientLookupCode(string code)
        {
            // Same order as the name lookup: linked patient, then database query, with the current
            // Patient taking precedence when no appointment is open.
            if (Appointment != null)
            {
                if (Appointment.Patient != null)
                {
                    // string.Equals with CurrentCultureIgnoreCase accepts null on either side
                    // without throwing, so "a12" matches "A12" and a patient with no code simply
                    // fails to match.
                    if (string.Equals(Appointment.Patient.CODE, code, StringComparison.CurrentCultureIgnoreCase)) { return Appointment.Patient; }
                    else
                    {
                        // The code goes in the first parameter and the name is left empty, the
                        // reverse of the name lookup.
                        if (QueryPatientDatabase(code, string.Empty) != null) { return QueryPatientDatabase(code, string.Empty); }
                        else { return null; }
                    }
                }
                else
                {
                    if (QueryPatientDatabase(code, string.Empty) != null) { return QueryPatientDatabase(code, string.Empty); }
                    else { return null; }
                }
            }
            else
            {
                // With no appointment, the current Patient is returned whatever the code.
                if (Patient != null) { return Patient; }
                else
                {
                    if (QueryPatientDatabase(code, string.Empty) != null) { return QueryPatientDatabase(code, string.Empty); }
                    else { return null; }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Applies the image picked from the popup to the three picture boxes and the current
        /// appointment; a SelectedItem of -1 is ignored, as is a pick made with no appointment
        /// open. If setting ImageID or Image throws, they fall back to 0 and null.
        /// </summary>
        private void OnAppointment_New(object sender, ImageListPopupEventArgs e)
        {
            if (e.SelectedItem != -1)
            {
                if (Appointment != null)
                {
                    pictureBoxPatient.Image = e.SelectedImage;
                    pictureBoxAppointments.Image = e.SelectedImage;
                    pictureBoxAppointment.Image = e.SelectedImage;

                    try { Appointment.ImageID = e.SelectedItem; }
                    catch { Appointment.ImageID = 0; }

                    try { Appointment.Image = e.SelectedImage; }
                    catch { Appointment.Image = null; }

                    // Working colours are switched to MaskColor, which marks the appointment as
                    // changed; NeedleAppointmentUpdate converts MaskColor back to a derived colour
                    // when saving.
                    if (Define.Options.Mask)
                    {
                        if (Appointment.GradientBackColor == Define.Options.MaskColor ||
                            Appointment.GradientBackColor == Define.Options.NewColor ||
                            Appointment.GradientBackColor == Define.Options.PatientColor)
                        {
                            Appointment.GradientBackColor = Define.Options.MaskColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an in-memory appointment for the slot the calendar reports, with default flags
        /// and price, and adds it to Appointments. It is not written to the database here;
        /// NeedleAppointmentUpdate stores it. The progress bar reaches 3 of 3 when args is present
        /// and 2 of 3 when args is null.
        /// </summary>
        private void OnAppointment_Insert(object sender, NewAppointmentEventArgs args)
        {
            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = 3;

            progressBarAppointments.Value++;
            if (args != null)
            {
                IAppointment appointment = new Appointment();

                appointment.Date = args.StartDate.Date;
                appointment.StartDate = args.StartDate;
                appointment.EndDate = args.EndDate;
                // The subject becomes the appointment text, so a subject "Ana" gives "Cita,
                // [Ana].".
                appointment.String = "Cita, [" + args.Subject + "].";

                // The lookup result is passed through NeedlePatientRefresh, which also makes it
                // the current Patient and fills the patient fields. If either call throws, for
                // instance on a null name in NeedlePatientLookup, the text is set to the same
                // value again and Patient stays unset.
                try { appointment.Patient = NeedlePatientRefresh(NeedlePatientLookup(args.Subject)); }
                catch
                {
                    if (textEditAppointment != null) { appointment.String = "Cita, [" + args.Subject + "].";}
                }

                // ByWorkWeek appointments pass OnAppointment_Resolve's filter but are not added to
                // the month calendar by the list refresh methods.
                appointment.Recurrence = mcDayInfoRecurrence.ByWorkWeek;

                appointment.IsNew = true;
                appointment.GradientBackColor = Define.Options.NewColor;

                appointment.Price = Define.Options.Price;
   
                appointment.Locked = false;
                appointment.Invoice = false;
                appointment.Receive = false;
                
                appointment.ImageID = 0;

                // The image comes from the appointment picture box, while ImageID stays 0.
                try { appointment.Image = pictureBoxAppointment.Image; }
                catch { appointment.Image = null; }

                progressBarAppointments.Value++;
                
                // After the Add, IsNew and the colour are assigned again with the same values set
                // above.
                Appointments.Add(appointment);
                appointment.IsNew = true;
                appointment.GradientBackColor = Define.Options.NewColor;
                
            }

            progressBarAppointments.Value++;
            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;
        }

        /// <summary>
        /// Answers the day calendar with a new list of Appointments whose date part falls within
        /// the requested range, both ends inclusive, and whose recurrence is ByDay or ByWorkWeek.
        /// For example, a range from Monday 09:00 to Friday 18:00 includes an appointment dated
        /// Friday at any hour.
        /// </summary>
        private void OnAppointment_Resolve(object sender, ResolveAppointmentsEventArgs args)
        {
            List<IAppointment> appointments = new List<IAppointment>();
            foreach (IAppointment appointment in Appointments)
            {
                if (appointment.Date.Date >= args.StartDate.Date && appointment.Date.Date <= args.EndDate.Date)
                {
                    if (appointment.Recurrence == mcDayInfoRecurrence.ByDay ||
                        appointment.Recurrence == mcDayInfoRecurrence.ByWorkWeek)
                    {
                        appointments.Add(appointment);
                    }
                }
            }
            args.Appointments = appointments;
        }

        /// <summary>
        /// Keeps the date picker and the open appointment in step with the calendar selection.
        /// Appointments still flagged new and calendars in edit mode are left alone.
        /// </summary>
        private void OnAppointment_SelectedChanged(object sender, EventArgs e)
        {
            // Appointment selected
            if (!dayCalendarAppointments.SelectedAppointmentIsNew)
            {

                // Appointment was  selected
                if (dayCalendarAppointments.SelectedAppointment != null)
                {
                    if (!dayCalendarAppointments.CurrentlyEditing)
                    {
                        // The date picker is moved only when the selection differs from the open
                        // Appointment, so reselecting the same one keeps the date.
                        if (dayCalendarAppointments.SelectedAppointment != Appointment) { dateTimePickerCalendarDate.Value = dayCalendarAppointments.SelectedAppointment.Date; }

                        NeedleAppointmentRefresh(dayCalendarAppointments.SelectedAppointment);
                    }
                }
                // there was no appointment selected
                else
                {
                    // Converts the mouse position to the day calendar's coordinates before asking it
                    // for the time under it.
                    Point p = dayCalendarAppointments.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));

                    // GetTimeAt takes the converted client point and returns the time of the slot
                    // under the mouse.
                    DateTime time = dayCalendarAppointments.GetTimeAt(p.X, p.Y);

                    // Only a change of day moves the picker; it then receives the full time, not
                    // just the date.
                    if (dayCalendarAppointments.SelectDate != time.Date) { dateTimePickerCalendarDate.Value = time; }

                    NeedleAppointmentRefresh(null);
                }
            }
        }

        /// <summary>
        /// Right click opens the image popup at the screen mouse position. Left click on an
        /// appointment other than the open one shows its text in a balloon tooltip for 400 ms and
        /// opens the appointment and its patient. A click on an empty slot shows the time and
        /// clears both.
        /// </summary>
        private void OnAppointment_Click(object sender, MouseEventArgs e)
        {
            Point p = Control.MousePosition;

            if (e.Button == MouseButtons.Right)
            {
                imageListPopupAppointment.Show(p.X, p.Y);
            }

            if (e.Button == MouseButtons.Left)
            {
                // Appointment selected
                if (dayCalendarAppointments.SelectedAppointment != null)
                {
                    if (!dayCalendarAppointments.CurrentlyEditing)
                    {
                        if (dayCalendarAppointments.SelectedAppointment != Appointment)
                        {
                            // Each tooltip is created with the form's components container, which
                            // then holds it until that container is disposed.
                            ToolTip toolTip = new ToolTip(components) { IsBalloon = true, UseFading = true };
                            toolTip.Show(dayCalendarAppointments.SelectedAppointment.String, this, PointToClient(MousePosition).X, PointToClient(MousePosition).Y, 400);

                            NeedleAppointmentRefresh(dayCalendarAppointments.SelectedAppointment);
                            NeedleAppointment();
                            if (!tabControlNeedle.TabPages.Contains(tabPageAppointment)) { tabControlNeedle.TabPages.Add(tabPageAppointment); }

                            NeedlePatientRefresh(dayCalendarAppointments.SelectedAppointment.Patient);
                            NeedlePatient();
                            // The patient tab is added only when the appointment has a linked
                            // patient; otherwise NeedlePatientRefresh has cleared the fields and
                            // disposed the page.
                            if (dayCalendarAppointments.SelectedAppointment.Patient != null && !tabControlNeedle.TabPages.Contains(tabPagePatient)) { tabControlNeedle.TabPages.Add(tabPagePatient); }
                        }
                    }
                }
                // nothing was selected
                else
                {
                    // With nothing selected, the calendar's hit tests use the event's coordinates
                    // directly.
                    IAppointment appointment = dayCalendarAppointments.GetAppointmentAt(e.X, e.Y);
                    DateTime time = dayCalendarAppointments.GetTimeAt(e.X, e.Y);

                    if (appointment != null)
                    {
                        // Node appointment selected avoid same appointment
                        if (appointment != Appointment)
                        {
                            ToolTip toolTip = new ToolTip(components) { IsBalloon = true, UseFading = true };
                            toolTip.Show(appointment.String, this, PointToClient(MousePosition).X, PointToClient(MousePosition).Y, 400);

                            NeedleAppointmentRefresh(appointment);

                            // When the day differs, the picker takes the appointment's Date rather
                            // than the clicked time.
                            if (dayCalendarAppointments.SelectDate != time.Date) { dateTimePickerCalendarDate.Value = appointment.Date; }
                        }
                    }
                    else
                    {
                        ToolTip toolTip = new ToolTip(components) { IsBalloon = true, UseFading = true };
                        toolTip.Show(time.ToLongTimeString(), this, PointToClient(MousePosition).X, PointToClient(MousePosition).Y, 400);

                        if (dayCalendarAppointments.SelectDate != time.Date) { dateTimePickerCalendarDate.Value = time; }

                        // An empty slot clears both the open appointment and the patient fields.
                        NeedleAppointmentRefresh(null);
                        NeedlePatientRefresh(null);
                    }
                }
            }    
        }

        /// <summary>
        /// A left double-click on an existing, non-new selection opens the edit handler; both
        /// branches make the same call, so the edit state does not change the outcome.
        /// </summary>
        private void OnAppointment_DoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Appointment selected
                if (dayCalendarAppointments.SelectedAppointmentIsNew == false && dayCalendarAppointments.SelectedAppointment != null)
                {
                    if (!dayCalendarAppointments.CurrentlyEditing) { OnMenuButtonAppointmentEdit_Click(sender, e); }
                    else { OnMenuButtonAppointmentEdit_Click(sender, e); }
                }
            }
        }

        /// <summary>
        /// Mouse moves over the calendar are accepted and ignored.
        /// </summary>
        private void OnAppointment_Move(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// While an in-place edit is active and masking is on, typing paints the selected
        /// appointment, or else the open Appointment, with MaskColor until the save converts it
        /// back.
        /// </summary>
        private void OnAppointment_TextChanged(object sender, System.EventArgs e)
        {
            if (Define.Options.Mask && dayCalendarAppointments.CurrentlyEditing)
            {
                if (dayCalendarAppointments.SelectedAppointment != null) { dayCalendarAppointments.SelectedAppointment.GradientBackColor = Define.Options.MaskColor; }
                else { Appointment.GradientBackColor = Define.Options.MaskColor; }
            }
        }

        #endregion

        #region Releases

        /// <summary>
        /// Closes any in-place edit with FinishEditing(true), unbinds the property grid, drops the
        /// current Patient and disposes the patient tab, leaving tabPagePatient null.
        /// </summary>
        private void NeedlePatientRelease()
        {
            // Finish Day property changed
            if (dayCalendarAppointments.SelectedAppointment != null)
            {
                if (dayCalendarAppointments.CurrentlyEditing) { dayCalendarAppointments.FinishEditing(true); }
            }

            propertyGrid.DataBindings.Clear();
            propertyGrid.SelectedObject = null;

            Patient = null;

            if (tabPagePatient != null)
            {
                if (tabControlNeedle.TabPages.Contains(tabPagePatient)) { tabControlNeedle.TabPages.Remove(tabPagePatient); }
                tabPagePatient.Dispose();
                tabPagePatient = null;
            }
        }

        /// <summary>
        /// Appointment counterpart of NeedlePatientRelease: same edit and grid steps, then
        /// Appointment and its tab page are nulled.
        /// </summary>
        private void NeedleAppointmentRelease()
        {
            // Finish Day property changed
            if (dayCalendarAppointments.SelectedAppointment != null)
            {
                if (dayCalendarAppointments.CurrentlyEditing) { dayCalendarAppointments.FinishEditing(true); }
            }

            propertyGrid.DataBindings.Clear();
            propertyGrid.SelectedObject = null;

            Appointment = null;

            if (tabPageAppointment != null)
            {
                if (tabControlNeedle.TabPages.Contains(tabPageAppointment)) { tabControlNeedle.TabPages.Remove(tabPageAppointment); }
                tabPageAppointment.Dispose();
                tabPageAppointment = null;
            }
        }

        /// <summary>
        /// Clears the current Patient and the whole Patients list; tab pages are left in place.
        /// </summary>
        private void NeedlePatientsRelease()
        {
            // Finish Day property changed
            if (dayCalendarAppointments.SelectedAppointment != null)
            {
                if (dayCalendarAppointments.CurrentlyEditing) { dayCalendarAppointments.FinishEditing(true); }
            }

            propertyGrid.DataBindings.Clear();
            propertyGrid.SelectedObject = null;

            Patient = null;
            Patients = null;
        }

        /// <summary>
        /// Clears the current and listed appointments and wipes the month calendar's appointment
        /// marks and the day calendar's date marks.
        /// </summary>
        private void NeedleAppointmentsRelease()
        {
            // Finish Day property changed
            if (dayCalendarAppointments.SelectedAppointment != null)
            {
                if (dayCalendarAppointments.CurrentlyEditing) { dayCalendarAppointments.FinishEditing(true); }
            }

            propertyGrid.DataBindings.Clear();
            propertyGrid.SelectedObject = null;

            Appointment = null;
            Appointments = null;

            monthCalendarAppointment.ResetAppointmentInfo();
            dayCalendarAppointments.ResetDateTimeInfo();
        }

        /// <summary>
        /// Detaches the shared name and code lists from the patient search box, both link boxes and
        /// the day calendar; textBoxCODE, textBoxName and the appointments search box keep theirs.
        /// </summary>
        private void NeedlePatientsAutoCompleteRelease()
        {
            promptedTextBoxPatientsSearch.AutoCompleteCustomSource = null;
            linkTextBoxName.AutoCompleteCustomSource = null;
            linkTextBoxCODE.AutoCompleteCustomSource = null;
            dayCalendarAppointments.AutoCompleteCustomSource = null;
        }

        #endregion

        #region Refreshes

        /// <summary>
        /// Rebuilds Appointments and Patients from an appointment list and re-marks the calendars.
        /// ByDay items go to both the month calendar and Appointments, ByWorkWeek items only to
        /// Appointments, and other recurrences are skipped. Every item's Patient is added, nulls
        /// and repeats included, so three appointments for one patient add it three times. With 4
        /// items, Maximum is 5 and Value stops at 4 before the reset.
        /// </summary>
        IList<IAppointment> NeedleAppointmentsRefresh(IList<IAppointment> list)
        {
            monthCalendarAppointment.ResetAppointmentInfo();
            dayCalendarAppointments.ResetDateTimeInfo();

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = list.Count + 1;

            Appointments = new List<IAppointment>();
            Patients = new List<IPatient>();
            foreach (IAppointment appointment in list)
            {
                if (appointment.Recurrence == mcDayInfoRecurrence.ByDay)
                {
                    // The month calendar takes the concrete needle.Appointments.Appointment type,
                    // so a ByDay item of any other IAppointment type throws InvalidCastException
                    // here.
                    monthCalendarAppointment.AddAppointmentInfo((needle.Appointments.Appointment)appointment);
                    Appointments.Add(appointment);
                }

                if (appointment.Recurrence == mcDayInfoRecurrence.ByWorkWeek)
                {
                    Appointments.Add(appointment);
                }

                Patients.Add(appointment.Patient);

                progressBarAppointments.Value++;
            }

                // After the loop, both database queries run and their results go to the query
                // refresh methods.
                QueryAppointmentsRefresh(QueryAppointmentsDatabase());
                QueryPatientsRefresh(QueryPatientsDatabase());

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;

            NeedleAppointmentsMessage(list);

            return list;
        }

        /// <summary>
        /// Overload for a selection of days: each entry triggers a database query, and the
        /// appointments found are sorted into the calendars and lists by the same recurrence rules.
        /// Each entry's date is marked on the day calendar even when the query returns null. Unlike
        /// the other overload, it calls neither query refresh method.
        /// </summary>
        AppointmentsSelected NeedleAppointmentsRefresh(AppointmentsSelected list)
        {
            monthCalendarAppointment.ResetAppointmentInfo();
            dayCalendarAppointments.ResetDateTimeInfo();

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = true;
            progressBarAppointments.Maximum = list.Count + 1;

            Appointments = new List<IAppointment>();
            Patients = new List<IPatient>();
            foreach (IAppointment appointment in list)
            {
                IList<IAppointment> appointments = QueryAppointmentsDatabase(appointment);
                if (appointments != null)
                {
                    foreach (IAppointment newappointment in appointments)
                    {
                        if (newappointment.Recurrence == mcDayInfoRecurrence.ByDay)
                        {
                            monthCalendarAppointment.AddAppointmentInfo((needle.Appointments.Appointment)newappointment);
                            Appointments.Add(newappointment);
                        }

                        if (newappointment.Recurrence == mcDayInfoRecurrence.ByWorkWeek)
                        {
                            Appointments.Add(newappointment);
                        }

                        Patients.Add(newappointment.Patient);
                    }
                    
                }
                dayCalendarAppointments.AddDateTimeInfo(appointment.Date);

                progressBarAppointments.Value++;
            }

            progressBarAppointments.Value = 0;
            progressBarAppointments.Visible = false;

            NeedleAppointmentsMessage(list);

            return list;
        }

        /// <summary>
        /// Builds and posts the Spanish status line. Whether the picker shows today chooses the
        /// wording; with exactly one selected day the date is spelled out, otherwise a summary is
        /// used. With the Locked option on and some appointments, the count of unlocked
        /// appointments is appended, and the query runs up to three times. For example, not today,
        /// two appointments and one selected day give "Hay 2 citas para el " plus the long date.
        /// </summary>
        string NeedleAppointmentsMessage(IList<IAppointment> list)
        {
            string message = string.Empty;
            if (list != null)
            {
                // The day is the date picker's, as for the selected days, so no open appointment
                // is needed.
                if (dateTimePickerCalendarDate.Value.Date == DateTime.Now.Date)
                {
                    // A null or empty Appointments both count as no appointments.
                    if (Appointments == null || Appointments.Count == 0)
                    {
                        if (monthCalendarAppointment.SelectedAppointments.Count == 1)
                        {
                            message = "No hay citas para hoy " + dateTimePickerCalendarDate.Value.ToString("dddd") + ", " + dateTimePickerCalendarDate.Value.Day + " de " + dateTimePickerCalendarDate.Value.ToString("MMMM") + ".";
                        }
                        else { message = "No hay citas para hoy."; }
                    }
                    else
                    {
                        if (monthCalendarAppointment.SelectedAppointments.Count == 1)
                        {
                            if (Appointments.Count > 1) { message = Appointments.Count + " citas para hoy " + dateTimePickerCalendarDate.Value.ToLongDateString() + ". "; }
                            else { message = Appointments.Count + " citas para hoy " + dateTimePickerCalendarDate.Value.ToLongDateString() + ". "; }
                        }
                        else
                        {
                            if (Appointments.Count > 1) { message = Appointments.Count + " citas para hoy."; }
                            else { message = Appointments.Count + " citas para hoy."; }
                        }

                        if (Define.Options.Locked)
                        {
                            // With two unlocked appointments the suffix reads " 2 de ellas
                            // pendientes."; with one, the singular form is used.
                            if (QueryAppointmentsUnlockedDatabase().Count == 0) { message = message + "  No hay citas pendientes."; }
                            else if (QueryAppointmentsUnlockedDatabase().Count == 1) { message = message + " " + QueryAppointmentsUnlockedDatabase().Count + " de ellas pendiente."; }
                            else { message = message + " " + QueryAppointmentsUnlockedDatabase().Count + " de ellas pendientes."; }
                        }
                    }
                }
                else
                {
                    if (Appointments == null || Appointments.Count == 0)
                    {
                        if (monthCalendarAppointment.SelectedAppointments.Count == 1)
                        {
                            message = "No hay citas el " + dateTimePickerCalendarDate.Value.ToString("dddd") + ", " + dateTimePickerCalendarDate.Value.Day + " de " + dateTimePickerCalendarDate.Value.ToString("MMMM") + ".";
                        }
                        else { message = "No hay citas señaladas."; }
                    }
                    else
                    {
                        if (monthCalendarAppointment.SelectedAppointments.Count == 1)
                        {
                            // The ternary switches between the plural "citas" and the singular
                            // "cita" for a count of one.
                            message = "Hay " + (Appointments.Count > 1 ? Appointments.Count + " citas para el " + dateTimePickerCalendarDate.Value.ToLongDateString() + ". " : Appointments.Count + " cita para el " + dateTimePickerCalendarDate.Value.ToLongDateString() + ". ");
                        }
                        else
                        {
                            message = "Hay " + (Appointments.Count > 1 ? Appointments.Count + " citas señaladas." : Appointments.Count + " cita señalada.");
                        }

                        if (Define.Options.Locked)
                        {
                            if (QueryAppointmentsUnlockedDatabase().Count == 0) { message = message + "  No hay citas pendientes."; }
                            else if (QueryAppointmentsUnlockedDatabase().Count == 1) { message = message + " " + QueryAppointmentsUnlockedDatabase().Count + " de ellas pendiente."; }
                            else { message = message + " " + QueryAppointmentsUnlockedDatabase().Count + " de ellas pendientes."; }
                        }
                    }
                }
            }

            // NotifyText is called even for a null list, in which case the message is empty.
            NotifyText("needle", message);

            return message;
        }
        #endregion
    }
}
