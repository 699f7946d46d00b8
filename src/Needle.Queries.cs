/*
 * Holds the main form's database queries and the grid setup for appointments and patients. Each
 * query method runs a db4o client query under a wait cursor, catches any exception and returns a
 * list (null when the query threw), a selection set, a single patient or an auto-complete
 * collection. The Refresh methods wrap such a list in a Db4oBindingList, register named filters
 * that read the search controls each time they run, set paging and columns, and bind the grid and
 * the property grid. Notification helpers write to the status bar and, when enabled, to a balloon.
 * A week-number helper derives a week of the year from a date.
 */
#define DEBUG

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using needle.Services.astra.Collections;
using needle.Services.astra.Db4o.WindowsForms;
using needle.UI.Controls;
using needle.Appointments;

using Db4objects.Db4o;
 
namespace needle.UI
{
    public partial class Needle : Form
    {

        /// <summary>
        /// These static readonly values are shared by every instance of the form and cannot be
        /// reassigned after type initialization.
        /// </summary>
        public readonly static int ServerPort = 56128;
        public readonly static string ServerUser = "identity";
        public readonly static string ServerPassword = "SERVER_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Passes an empty title, so only the message text is shown.
        /// </summary>
        public void NotifyText(string message)
        {
            NotifyText(String.Empty, message);
        }

        /// <summary>
        /// The status bar always gets the message. The balloon appears only when the Notifier
        /// option is on.
        /// </summary>
        public void NotifyText(string title, string message)
        {
            if (Define.Options.Notifier)
            {
                notifyIconEX.ShowBalloon(title, message, NotifyIconEx.NotifyInfoFlags.Info, 2000);
            }
            
            NotifyStatusText(message);
        }

        /// <summary>
        /// Does nothing while the status panel is still null, so it can be called before the panel
        /// exists.
        /// </summary>
        public void NotifyStatusText(string message)
        {
            if (StatusBarNeedlePanel != null)
            {
                StatusBarNeedlePanel.Text = message;
            }
        }

        /// <summary>
        /// Exposes the form's image list so other code can share its icons.
        /// </summary>
        public System.Windows.Forms.ImageList Images
        {
            get
            {
                return ImageListNeedle;
            }
        }

        /// <summary>
        /// Exposes the action image list under a different name from Images.
        /// </summary>
        public System.Windows.Forms.ImageList Pictures
        {
            get
            {
                return imageListAction;
            }
        }
        
        /// <summary>
        /// Returns the list it was given, or null for a null list. A null list leaves the existing
        /// binding list and grid untouched. A new binding list replaces the old one on each call,
        /// so filters and the paging handler are added to a fresh object rather than stacked.
        /// </summary>
        private IList<IAppointment> QueryAppointmentsRefresh(IList<IAppointment> list)
        {
            if (list == null) { return null; }

            // The binding list holds the client so it can work with the database; the filters
            // below are registered on it by key.
            bindingListAppointments = new Db4oBindingList<IAppointment>(client, list);

            string filter = "Date";
            // The predicate reads the date picker, search box and check boxes when it is
            // evaluated, not when it is added, so it always reflects the controls' current state.
            // For example, it keeps an appointment on the picked day whose String starts with the
            // search text.
            bindingListAppointments.Filters.Add(filter, new Predicate<IAppointment>(
                (IAppointment appointment) =>
                {
                    bool found = false;

                    if (appointment != null)
                    {
                        found = (datePickerQueryAppointments.Value.Date == appointment.Date.Date);
                    }

                    if (appointment != null)
                    {
                        // Empty search text skips the text test. Otherwise String must also start
                        // with the text, ignoring case.
                        if (promptedTextBoxAppointmentsSearch.Text != String.Empty)
                        {
                            found = found && appointment.String.ToLower().StartsWith(promptedTextBoxAppointmentsSearch.Text.ToLower());
                        }

                        // A ticked box keeps only appointments whose flag is true. An unticked box
                        // adds no test, so no filter ever selects a false flag. The same rule
                        // holds for Receive and Invoice.
                        if (checkBoxLockedQuery.Checked)
                        {
                            found = found && appointment.Locked == checkBoxLockedQuery.Checked;
                        }

                        if (checkBoxReceiveQuery.Checked)
                        {
                            found = found && appointment.Receive == checkBoxReceiveQuery.Checked;
                        }

                        if (checkBoxInvoiceQuery.Checked)
                        {
                            found = found && appointment.Invoice == checkBoxInvoiceQuery.Checked;
                        }
                    }
          
                    return found;

                }));

            filter = "String";
            bindingListAppointments.Filters.Add(filter, new Predicate<IAppointment>(
                (IAppointment appointment) =>
                {
                    // This filter has no date test and starts at false. With empty search text it
                    // matches nothing; a ticked box narrows the text match.
                    bool found = false;

                    if (appointment != null)
                    {
                        if (promptedTextBoxAppointmentsSearch.Text != String.Empty)
                        {
                            found = appointment.String.ToLower().StartsWith(promptedTextBoxAppointmentsSearch.Text.ToLower());
                        }

                        if (checkBoxLockedQuery.Checked)
                        {
                            found = found && appointment.Locked == checkBoxLockedQuery.Checked;
                        }

                        if (checkBoxReceiveQuery.Checked)
                        {
                            found = found && appointment.Receive == checkBoxReceiveQuery.Checked;
                        }

                        if (checkBoxInvoiceQuery.Checked)
                        {
                            found = found && appointment.Invoice == checkBoxInvoiceQuery.Checked;
                        }
                    }

                    return found;

                }));

            

            // The handler is added to the new list's PagingList, so earlier lists do not fire into
            // it.
            bindingListAppointments.PagingList.PropertyChanged += new PropertyChangedEventHandler(bindingListAppointments_PropertyChanged);
            // The page size comes from the spinner's decimal value, truncated to int.
            bindingListAppointments.PagingList.PageSize = (int)numericUpDownPageSizeAppointments.Value;

            this.AppointmentIDColumn.DataPropertyName = "ID";
            this.AppointmentIDColumn.Visible = false;
            this.AppointmentImageColumn.Visible = false;
            this.AppointmentSubjectColumn.DataPropertyName = "String";

            // Patient columns are set up only once the patient list exists. The Patient property
            // is then shown either as a combo column over that list, keyed by the patient object
            // itself, or as a read-only text column, depending on the PatientsGrid option.
            if (Patients != null)
            {
                if (Define.Options.PatientsGrid)
                {
                    this.AppointmentPatientColumn.DataPropertyName = "Patient";
                }

                if (Define.Options.PatientsGrid)
                {
                    this.AppointmentPatientColumn.DisplayMember = "Name";
                }

                if (Define.Options.PatientsGrid)
                {
                    this.AppointmentPatientColumn.ValueMember = "This";
                }

                if (Define.Options.PatientsGrid)
                {
                    this.AppointmentPatientColumn.ValueType = typeof(IPatient);
                }

                if (Define.Options.PatientsGrid)
                {
                    this.AppointmentPatientColumn.DataSource = Patients;
                }

                if (!Define.Options.PatientsGrid)
                {
                    this.AppointmentPatientNameColumn.DataPropertyName = "Patient";
                }
              
                AppointmentPatientNameColumn.ReadOnly = true;
               
                // Exactly one of the two patient columns is visible, chosen by the same option.
                this.AppointmentPatientColumn.Visible     = Define.Options.PatientsGrid;
                this.AppointmentPatientNameColumn.Visible = !Define.Options.PatientsGrid;
            }

            this.AppointmentDateColumn.DataPropertyName = "StartDate";
            this.AppointmentLockedColumn.DataPropertyName = "Locked";
            this.AppointmentReceiveColumn.DataPropertyName = "Receive";
            this.AppointmentInvoiceColumn.DataPropertyName = "Invoice";
           
            // Columns are not generated, so only the columns mapped above to ID, String, Patient,
            // StartDate, Locked, Receive and Invoice appear.
            this.dataGridViewAppointments.AutoGenerateColumns      = false;
            this.dataGridViewAppointments.AllowUserToOrderColumns  = true;             

            this.dataGridViewAppointments.SelectionMode               = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAppointments.DataSource                  = bindingListAppointments;
            this.dataGridViewAppointments.EnableHeadersVisualStyles   = true;
            this.dataGridViewAppointments.ShowCellToolTips            = true;
            this.dataGridViewAppointments.ShowEditingIcon             = true;
            this.dataGridViewAppointments.ShowCellErrors              = true;
            this.dataGridViewAppointments.ShowRowErrors               = true;
            this.dataGridViewAppointments.VirtualMode                 = true;
            
            this.dataGridViewAppointments.RowHeadersWidthSizeMode       = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridViewAppointments.AutoSizeColumnsMode           = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAppointments.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
            
            // Unhooked first, so every refresh leaves the grid with one handler each.
            this.dataGridViewAppointments.RowStateChanged      -= new DataGridViewRowStateChangedEventHandler(dataGridViewAppointments_RowStateChanged);
            this.dataGridViewAppointments.SelectionChanged     -= new EventHandler(dataGridViewAppointments_SelectionChanged);
            this.dataGridViewAppointments.MouseDoubleClick     -= new MouseEventHandler(dataGridViewAppointments_MouseDoubleClick);
            this.dataGridViewAppointments.RowStateChanged      += new DataGridViewRowStateChangedEventHandler(dataGridViewAppointments_RowStateChanged);
            this.dataGridViewAppointments.SelectionChanged     += new EventHandler(dataGridViewAppointments_SelectionChanged);
            this.dataGridViewAppointments.MouseDoubleClick     += new MouseEventHandler(dataGridViewAppointments_MouseDoubleClick);

            // Shown only: under Mono a write-back of the whole item fails and cancels validation,
            // and with it every close of the form.
            propertyGrid.DataBindings.Add("SelectedObject", bindingListAppointments, null, false, DataSourceUpdateMode.Never);

            // Runs last, after the page size is set and the grid is bound, so the paging display
            // matches the new list.
            bindingListAppointments_UpdatePaging();

            return list;
        }

        /// <summary>
        /// Same steps as the appointment refresh. There is no null check before the list is
        /// wrapped. It returns the list it was given.
        /// </summary>
        private IList<IPatient> QueryPatientsRefresh(IList<IPatient> list)
        {
            bindingListPatients = new Db4oBindingList<IPatient>(client, list);

            string filter = "Name";
            // Unlike the appointment filters, this match is case-sensitive. An empty search box
            // matches every patient whose Name is not null, because any string starts with an
            // empty string.
            bindingListPatients.Filters.Add(filter, new Predicate<IPatient>((IPatient patient) => {

                return ((patient.Name != null) && (patient.Name.StartsWith(promptedTextBoxPatientsSearch.Text)));
            }));

            filter = "CODE";
            bindingListPatients.Filters.Add(filter, new Predicate<IPatient>((IPatient patient) =>
            {

                // The code filter follows the same rule against the CODE box.
                return ((patient.CODE != null) && (patient.CODE.StartsWith(promptedTextBoxPatientsCODE.Text)));
            }));

            bindingListPatients.PagingList.PropertyChanged += new PropertyChangedEventHandler(bindingListPatients_PropertyChanged);
            bindingListPatients.PagingList.PageSize = (int)numericUpDownPageSizePatients.Value;
            
            this.PatientIDColumn.DataPropertyName    = "ID";
            this.PatientIDColumn.Visible             = false;
            this.PatientNameColumn.DataPropertyName  = "Name";
            this.PatientPhoneColumn.DataPropertyName = "Phone";

            this.dataGridViewPatients.AutoGenerateColumns     = false;
            this.dataGridViewPatients.AllowUserToOrderColumns = true;

            this.dataGridViewPatients.SelectionMode               = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPatients.DataSource                  = bindingListPatients;
            this.dataGridViewPatients.EnableHeadersVisualStyles   = true;
            this.dataGridViewPatients.ShowCellToolTips            = true;
            this.dataGridViewPatients.ShowEditingIcon             = true;
            this.dataGridViewPatients.ShowCellErrors              = true;
            this.dataGridViewPatients.ShowRowErrors               = true;
            this.dataGridViewPatients.VirtualMode                 = true;

            this.dataGridViewPatients.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridViewPatients.AutoSizeColumnsMode     = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPatients.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
            
            // Unhooking first means repeated refreshes leave one handler of each kind on the grid.
            this.dataGridViewPatients.RowStateChanged -= new DataGridViewRowStateChangedEventHandler(dataGridViewPatients_RowStateChanged);
            this.dataGridViewPatients.SelectionChanged -= new EventHandler(dataGridViewPatients_SelectionChanged);
            this.dataGridViewPatients.MouseDoubleClick -= new MouseEventHandler(dataGridViewPatients_MouseDoubleClick);
            this.dataGridViewPatients.RowStateChanged += new DataGridViewRowStateChangedEventHandler(dataGridViewPatients_RowStateChanged);
            this.dataGridViewPatients.SelectionChanged += new EventHandler(dataGridViewPatients_SelectionChanged);
            this.dataGridViewPatients.MouseDoubleClick += new MouseEventHandler(dataGridViewPatients_MouseDoubleClick);

            // Shown only: under Mono a write-back of the whole item fails and cancels validation,
            // and with it every close of the form.
            propertyGrid.DataBindings.Add("SelectedObject", bindingListPatients, null, false, DataSourceUpdateMode.Never);

            // Updates paging only after the grid is bound to the new list.
            bindingListPatients_UpdatePaging();

            return list;
        }

        /// <summary>
        /// Fetches every appointment the default predicate accepts. If the query throws, the
        /// exception is caught and null is returned. The cursor is reset after the try, so it
        /// returns to Default whether or not the query succeeded.
        /// </summary>
        private IList<IAppointment> QueryAppointmentsDatabase()
        {
            Cursor = Cursors.WaitCursor;
            
            IList<IAppointment>
                list = null;

            try
            {
                list = client.Query<IAppointment>(ComparisonHelper<IAppointment>.DefaultPredicate);
            }
            catch
            {
                
            }

            Cursor = Cursors.Default;

            return list;
        }

        /// <summary>
        /// Returns the appointments on the same calendar day as the given one, ignoring time. With
        /// no client the query is skipped and null is returned. With a null argument the predicate
        /// rejects every appointment.
        /// </summary>
        private IList<IAppointment> QueryAppointmentsDatabase(IAppointment _appointment)
        {
            Cursor = Cursors.WaitCursor;

            IList<IAppointment>
                list = null;

            try
            {
                if (client != null)
                {
                    list = client.Query<IAppointment>(appointment => appointment != null && _appointment != null && appointment.Date.Date == _appointment.Date.Date);
                }
            }
            catch
            {

            }

            Cursor = Cursors.Default;
            
            return list;
        }

        /// <summary>
        /// Runs one query for each appointment selected in the month calendar and adds that day's
        /// unlocked appointments to the set. Two selected items on the same day pass that day's
        /// matches to Add twice. If a query throws, the items added before it are still returned.
        /// </summary>
        private AppointmentsSelected QueryAppointmentsCollectionsUnlockedDatabase()
        {
            Cursor = Cursors.WaitCursor;

            AppointmentsSelected selected = new AppointmentsSelected();

            try
            {
                foreach (IAppointment _appointment in monthCalendarAppointment.SelectedAppointments)
                {
                    foreach (IAppointment found in client.Query<IAppointment>(appointment => 
                        appointment != null && _appointment != null && 
                        appointment.Date.Date == _appointment.Date.Date && 
                        !appointment.Locked))
                        selected.Add(found);
                }
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return selected;
        }

        /// <summary>
        /// Follows the same loop as the unlocked variant, but keeps appointments whose Invoice flag
        /// is false.
        /// </summary>
        private AppointmentsSelected QueryAppointmentsCollectionsInvoiceDatabase()
        {
            Cursor = Cursors.WaitCursor;

            AppointmentsSelected selected = new AppointmentsSelected();

            try
            {
                foreach (IAppointment _appointment in monthCalendarAppointment.SelectedAppointments)
                {
                    foreach (IAppointment found in client.Query<IAppointment>(appointment =>
                        appointment != null && _appointment != null &&
                        appointment.Date.Date == _appointment.Date.Date &&
                        !appointment.Invoice))
                        selected.Add(found);
                }
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return selected;
        }

        /// <summary>
        /// Compares each candidate with the date of the form's Appointment, read every time the
        /// predicate runs, and keeps those on that day that are not locked.
        /// </summary>
        private IList<IAppointment> QueryAppointmentsUnlockedDatabase()
        {
            Cursor = Cursors.WaitCursor;
            
            IList<IAppointment>
                list = null;

            try
            {
                list = client.Query<IAppointment>(appointment =>
                    appointment != null && Appointment.Date.Date == appointment.Date.Date && 
                    !appointment.Locked);
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return list;
        }

        /// <summary>
        /// Matches on the same day as the form's Appointment, like the unlocked query, but keeps
        /// appointments not yet invoiced.
        /// </summary>
        private IList<IAppointment> QueryAppointmentsEnabledDatabase()
        {
            Cursor = Cursors.WaitCursor;

            IList<IAppointment>
                list = null;

            try
            {
                list = client.Query<IAppointment>(appointment => 
                    appointment != null && Appointment.Date.Date == appointment.Date.Date && 
                    !appointment.Invoice);
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return list;
        }

        /// <summary>
        /// Builds the auto-complete source from every patient's CODE. With no client the collection
        /// is returned empty. If the query or an Add throws, the codes added so far are returned.
        /// </summary>
        private AutoCompleteStringCollection QueryPatientsCodeAutoCompleteDatabase()
        {
            Cursor = Cursors.WaitCursor;

            IList<IPatient>
                  list = null;

            AutoCompleteStringCollection autocompletestring = new AutoCompleteStringCollection();

            try
            {
                if (client != null)
                {
                    // Loads full patient objects just to read one string from each.
                    list = client.Query<IPatient>(ComparisonHelper<IPatient>.DefaultPredicate);

                    foreach (IPatient patient in list)
                    {
                        autocompletestring.Add(patient.CODE);

                    }
                }
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return autocompletestring;
        }

        /// <summary>
        /// The same as the code auto-complete, but collects Name.
        /// </summary>
        private AutoCompleteStringCollection QueryPatientsNameAutoCompleteDatabase()
        {
            Cursor = Cursors.WaitCursor;

            IList<IPatient>
                  list = null;

            AutoCompleteStringCollection autocompletestring = new AutoCompleteStringCollection();

            try
            {
                if (client != null)
                {
                    list = client.Query<IPatient>(ComparisonHelper<IPatient>.DefaultPredicate);

                    foreach (IPatient patient in list)
                    {
                        autocompletestring.Add(patient.Name);

                    }
                }
            }
            catch
            {
                
            }

            Cursor = Cursors.Default;

            return autocompletestring;
        }

        /// <summary>
        /// Returns all patients the default predicate accepts, or null if the query throws.
        /// </summary>
        private IList<IPatient> QueryPatientsDatabase()
        {
            Cursor = Cursors.WaitCursor;

            IList<IPatient>
                  list = null;

            try
            {
                list = client.Query<IPatient>(ComparisonHelper<IPatient>.DefaultPredicate);
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return list;
        }

        /// <summary>
        /// Both sides are lowercased before comparing, so "ann" and "Ann" match.
        /// </summary>
        private IPatient QueryPatientDatabase(string code, string name)
        {
            Cursor = Cursors.WaitCursor;

            IList<IPatient>
                list = null;

            try
            {
                // A patient matches when either the name or the code is equal, ignoring case; the
                // empty argument the callers pass for the other one matches nothing. Only
                // the first match is returned, and null is returned when nothing matches or the
                // query fails.
                list = client.Query<IPatient>(patient => 
                    patient != null && 
                    ((name != string.Empty && patient.Name.ToLower() == name.ToLower()) || (code != string.Empty && patient.CODE.ToLower() == code.ToLower())));
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            if (list == null || list.Count == 0)
            {
                return null;
            }

            return list[0];
        }

        /// <summary>
        /// Matches patients whose Name equals the given patient's Name, ignoring case. A null
        /// argument makes the predicate reject every patient.
        /// </summary>
        private IList<IPatient> QueryPatientsDatabase(IPatient _patient)
        {
            Cursor = Cursors.WaitCursor;

            IList<IPatient>
                list = null;

            try
            {
                list = client.Query<IPatient>(patient => patient != null && _patient != null && patient.Name.ToLower() == _patient.Name.ToLower());
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return list;
        }

        /// <summary>
        /// Links appointments to a patient by an exact, case-sensitive name comparison rather than
        /// by object identity. Appointments with no patient never match.
        /// </summary>
        private IList<IAppointment> QueryAppointmentsPatientDatabase(IPatient _patient)
        {
            Cursor = Cursors.WaitCursor;
            
            IList<IAppointment>
                list = null;

            try
            {
                list = client.Query<IAppointment>(appointment => 
                    appointment != null && (appointment.Patient != null && _patient != null && appointment.Patient.Name == _patient.Name));
            }
            catch
            {

            }

            Cursor = Cursors.Default;

            return list;
        }


        
        /// <summary>
        /// Works out the week of the year from the day of the year and the weekdays of January 1
        /// and December 31. Days before the first counted week take the week number of the previous
        /// December 31. That date yields at least 51 before adjustment, so the recursion goes only
        /// one level deep.
        /// </summary>
        private int GetISO8601WeekNumber(DateTime date)
        {
            bool bFlag = false;
            
            //あなたが指定した日付が、その年の何日目かを求める。
            int iDayOfYear = date.DayOfYear;

            //あなたが指定した日付のその年の元旦（1/1）は、何曜日か求める
            int iJanuary1stDayOfWeek = (int)(new DateTime(date.Year, 1, 1).DayOfWeek);

            //あなたが指定した日付のその年の大晦日（12/31）は、何曜日か求める
            int iDecember31stDayOfWeek = (int)(new DateTime(date.Year, 12, 31).DayOfWeek);


            // When the calendar's first weekday is not Sunday, both weekday values become ISO
            // weekdays, Monday 1 to Sunday 7.
            if(monthCalendarAppointment.DateTimeFormat.FirstDayOfWeek != DayOfWeek.Sunday)
            {
                iJanuary1stDayOfWeek = iJanuary1stDayOfWeek == 0 ? 7 : iJanuary1stDayOfWeek;
                iDecember31stDayOfWeek = iDecember31stDayOfWeek == 0 ? 7 : iDecember31stDayOfWeek;
            }

            // The last day of the first week. Example: January 1 on value 4 gives 4, so days 1 to
            // 4 give week 1, days 5 to 11 give week 2 and day 12 gives week 3.
            int iDayOfFirstSaturday = 8 - iJanuary1stDayOfWeek;
            
            //戻り値に使う
            int iWeekNo = 0;

            // The flag is set when January 1 or December 31 has weekday value 4. Only then can
            // week 53 stand.
            if (iJanuary1stDayOfWeek == 4 || iDecember31stDayOfWeek == 4)
            {
                bFlag = true;
            }

            // Days up to the end of the first week give a value of zero or less, so Ceiling yields
            // 0 or below for them.
            int at = iDayOfYear - iDayOfFirstSaturday;

            //Math.Ceiling 不定小数点以下を切り上げます。
            iWeekNo = (int)Math.Ceiling(at / 7d);

            int result = iWeekNo;

            // The first week counts only when it has at least four days. Example: January 1 on
            // value 5 gives 3. Days 1 to 3 then get 0 and fall through to the previous year, and
            // day 4 gives week 1.
            if (iDayOfFirstSaturday >= 4)
            {
                result++;
            }

            // Example: January 1 and December 31 on value 1 in a 365-day year give 8 - 1 = 7. Day
            // 365 then gives 358 / 7, rounded up to 52, plus 1 for 53. The flag is not set, so the
            // result becomes 1.
            if (result > 52 && !bFlag)
            {
                result = 1;
            }

            // A zero result means the date lies before the first counted week, so the week of the
            // previous December 31 is used.
            if (result == 0)
            {
                result = GetISO8601WeekNumber(new DateTime(date.Year - 1, 12, 31));
            }
            
            return result;
        }

    }
}
