/*
 * Handles the main form's ribbon, toolbar and link clicks by routing each one to the form's own
 * Needle*, Query* and dialog helpers. Most handlers follow one of three shapes. Viewers load an
 * item and then add or re-select its tab page. Savers commit pending edits with Validate and
 * FinishEditing before writing. Database commands release the cached query and calendar lists
 * before touching the db4o container in client, then reopen or refresh. The state they share
 * includes Appointment, Patient, Appointments, the two binding lists and client, whose ToString
 * result is used as the database file path.
 */
#define TRACE
#define DEBUG

namespace needle.UI
{
	using System;
	using System.IO;
	using System.Text.RegularExpressions;


	using System.Windows.Forms;

	using System.Xml.Serialization;

	using Db4objects.Db4o;
	using Db4objects.Db4o.Config;

	using Microsoft.Office.Interop.Excel;
	using DrawingImaging = System.Drawing.Imaging;

public partial class Needle : Form {
	#region TabControlEventArgs
	/// <summary>
	/// Reuses the toolbar patient save handler and passes the original sender through unchanged.
	/// </summary>
	void OnRibbonMenuButtonPatient_Click(object sender, System.EventArgs e)
	{
		OnMenuButtonPatientSave_Click(sender, e);
	}

	/// <summary>
	/// Reuses the toolbar appointment save handler and passes the original sender through
	/// unchanged.
	/// </summary>
	void OnRibbonMenuButtonAppointment_Click(object sender, System.EventArgs e)
	{
		OnMenuButtonAppointmentSave_Click(sender, e);
	}

	/// <summary>
	/// Rebuilds the appointment search. Cached query results are released before a fresh database
	/// query is handed to QueryAppointmentsRefresh, and the binding list filter is set afterwards.
	/// </summary>
	void OnRibbonMenuButtonAppointmentSearch_Click(object sender, System.EventArgs e)
	{
		Cursor = Cursors.WaitCursor;

		QueryAppointmentsRelease();
		promptedTextBoxAppointmentsSearch.PromptText = "Cita";
		QueryAppointmentsRefresh(QueryAppointmentsDatabase());

		if (bindingListAppointments != null) {
			// String matches the String property that the generator fills on each appointment;
			// when the search box is empty, the next block replaces it with Date.
			bindingListAppointments.Filter = "String";
		}
		if (promptedTextBoxAppointmentsSearch.Text == string.Empty) {
			bindingListAppointments.Filter = "Date";
		}
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// Runs the same release, query and refresh cycle as the appointment search, but for patients,
	/// and resets both prompts to the code and name labels.
	/// </summary>
	void OnRibbonMenuButtonPatientSearch_Click(object sender, System.EventArgs e)
	{
		Cursor = Cursors.WaitCursor;

		QueryPatientsRelease();
		promptedTextBoxPatientsCODE.PromptText = "Código";
		promptedTextBoxPatientsSearch.PromptText = "Nombre";
		QueryPatientsRefresh(QueryPatientsDatabase());

		if (bindingListPatients != null) {
			// When both boxes hold text the later assignment wins, so Name replaces CODE. When
			// both are empty the filter keeps its previous value.
			if (promptedTextBoxPatientsCODE.Text != string.Empty) {
				bindingListPatients.Filter = "CODE";
			}
			if (promptedTextBoxPatientsSearch.Text != string.Empty) {
				bindingListPatients.Filter = "Name";
			}
		}
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// Rebinds the patient's appointment grid on every click. Columns are mapped by hand to Locked,
	/// Receive, Invoice and StartDate because AutoGenerateColumns is off. The grid is read-only
	/// with full-row selection, and its source is a new Db4oBindingList over client and the
	/// appointments that QueryAppointmentsPatientDatabase returns for Patient.
	/// </summary>
	void ribbonMenuButtonPatientAppointmentsEdit_Click(object sender, System.EventArgs e)
	{
		dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn.DataPropertyName = "Locked";
		dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn.DataPropertyName = "Receive";
		dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn.DataPropertyName = "Invoice";
		dataGridViewTextBoxColumnAppointmentsPatientQueryDate.DataPropertyName = "StartDate";
		dataGridViewAppointmentsPatient.AutoGenerateColumns = false;
		dataGridViewAppointmentsPatient.AllowUserToOrderColumns = false;
		dataGridViewAppointmentsPatient.EditMode = DataGridViewEditMode.EditProgrammatically;
		dataGridViewAppointmentsPatient.ReadOnly = true;
		dataGridViewAppointmentsPatient.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		dataGridViewAppointmentsPatient.EnableHeadersVisualStyles = true;
		dataGridViewAppointmentsPatient.ShowCellToolTips = true;
		dataGridViewAppointmentsPatient.ShowEditingIcon = true;
		dataGridViewAppointmentsPatient.ShowCellErrors = true;
		dataGridViewAppointmentsPatient.ShowRowErrors = true;
		dataGridViewAppointmentsPatient.VirtualMode = true;
		dataGridViewAppointmentsPatient.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
		dataGridViewAppointmentsPatient.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridViewAppointmentsPatient.AutoResizeColumns( DataGridViewAutoSizeColumnsMode.ColumnHeader );
		// Unhooked first, so every click leaves the grid with one handler each.
		dataGridViewAppointmentsPatient.SelectionChanged -= new System.EventHandler(this.dataGridViewAppointmentsPatient_SelectionChanged);
		dataGridViewAppointmentsPatient.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.dataGridViewAppointmentsPatient_MouseDoubleClick);
		dataGridViewAppointmentsPatient.SelectionChanged += new System.EventHandler(this.dataGridViewAppointmentsPatient_SelectionChanged);
		dataGridViewAppointmentsPatient.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewAppointmentsPatient_MouseDoubleClick);
		// Each click builds a fresh binding list that replaces the previous data source; the two
		// trailing arguments are passed as null.
		dataGridViewAppointmentsPatient.DataSource = new needle.Services.astra.Db4o.WindowsForms.Db4oBindingList<needle.Appointments.IAppointment>(client, QueryAppointmentsPatientDatabase(Patient), null, null);
		dataGridViewAppointmentsPatient.Visible = true;
	}
	
	/// <summary>
	/// Clears the data source as well as hiding the grid, so the next edit click rebinds it from
	/// scratch.
	/// </summary>
	void ribbonMenuButtonPatientText_Click(object sender, System.EventArgs e)
	{
		dataGridViewAppointmentsPatient.DataSource = null;
		dataGridViewAppointmentsPatient.Visible = false;
	}


	/// <summary>
	/// Passes this, not the original sender, as the sender.
	/// </summary>
	void ribbonMenuButtonAppointmentPatientEdit_Click(object sender, System.EventArgs e)
	{
		OnMenuButtonPatientEdit_Click(this, e);
	}

	void ribbonMenuButtonPatientSave_Click(object sender, System.EventArgs e)
	{
		OnMenuButtonPatientSave_Click(this, e);
	}

	void ribbonMenuButtonAppointmentSave_Click(object sender, System.EventArgs e)
	{
		OnMenuButtonAppointmentSave_Click(this, e);
	}
	#endregion TabControlEventArgs

	#region LinkTextBoxEventArgs
	/// <summary>
	/// Splits the link id on colons and uses the second piece as the patient code, so an id like
	/// CODE:123 yields 123. An id without a colon throws IndexOutOfRangeException, and any text
	/// after a second colon is dropped. The looked-up patient goes through NeedlePatientRefresh,
	/// and its return value becomes the current appointment's patient.
	/// </summary>
	private void linkTextBoxCODE_ClickLinker(object sender, string id)
	{
		string code = id.Split(new char[] {':'})[1];
		Appointment.Patient = NeedlePatientRefresh(NeedlePatientLookupCode(code));
	}

	/// <summary>
	/// Works like the code link but looks the patient up by name; a name that itself contains a
	/// colon is cut off at that colon.
	/// </summary>
	private void linkTextBoxName_ClickLinker(object sender, string id)
	{
		string name = id.Split(new char[] { ':' })[1];
		Appointment.Patient = NeedlePatientRefresh(NeedlePatientLookup(name));
	}
	#endregion LinkTextBoxEventArgs

	#region ToolbarEventArgs
	void OnMenuButtonCalendar_Click(object sender, System.EventArgs e)
	{
		NeedleCalendar();
	}
	
	/// <summary>
	/// Does nothing unless the month calendar has at least one selected appointment. The Contains
	/// check stops the page from being added a second time before it is selected.
	/// </summary>
	void OnMenuButtonAppointments_Click(object sender, System.EventArgs e)
	{
		if (monthCalendarAppointment.SelectedAppointments.Count > 0) {
			NeedleAppointments();
			if (!tabControlNeedle.TabPages.Contains(tabPageAppointments)) {
				tabControlNeedle.TabPages.Add(tabPageAppointments);
			}
			tabControlNeedle.SelectedTab = tabPageAppointments;
		}
	}
	
	void OnMenuButtonNeedleHelp_Click(object sender, System.EventArgs e)
	{
	}

	/// <summary>
	/// Expands %NAME% tokens in a path from the process environment. Each match of %\w+% has its
	/// two percent signs stripped to form the variable name, so %TEMP%\x becomes the value of TEMP
	/// followed by \x. A variable that is not set leaves its token as written. Names with
	/// characters outside \w, such as a parenthesis, never match.
	/// </summary>
	private static string ReplaceEnvironmentMatch(string sourcePath)
	{
		// The Contains test only skips the regex scan for paths that have no percent sign at all.
		if (sourcePath.Contains("%")) {
			foreach (Match match in Regex.Matches(sourcePath, @"%\w+%")) {
				string key = match.Value.Substring(1, match.Value.Length - 2);
				string value = Environment.GetEnvironmentVariable(key);
				if (value != null) {
					// Replace swaps every occurrence of the token at once, so when a token
					// repeats, its later matches find nothing left to replace.
					sourcePath = sourcePath.Replace(match.Value, value);
				}
			}
		}
		return sourcePath;
	} 

	#region Ribbon Menu
	void OnMenuButtonQueryAppointments_Click(object sender, System.EventArgs e)
	{
		NeedleQueryAppointments();
	}

	void OnMenuButtonQueryPatients_Click(object sender, System.EventArgs e)
	{
		NeedleQueryPatients();
	}
		
	/// <summary>
	/// Fills the selected days with random sample data. For each of DaysToShow passes, every
	/// selected appointment yields a new appointment on the same day with a new random patient, and
	/// each one is saved through NeedleAppointmentUpdate.
	/// </summary>
	void OnMenuButtonGenerate_Click(object sender, System.EventArgs e)
	{
		progressBarAppointments.Value = 0;
		progressBarAppointments.Visible = true;
		// The maximum is one above the number of saves. With 3 selected appointments and
		// DaysToShow 7 it is 22, and the bar stops at 21 before it is reset.
		progressBarAppointments.Maximum = monthCalendarAppointment.SelectedAppointments.Count * Define.Options.DaysToShow + 1;

		if (monthCalendarAppointment.SelectedAppointments.Count > 0) {
			for (int i = 0; i < Define.Options.DaysToShow; i++) {
				foreach (needle.Appointments.IAppointment Appointment in monthCalendarAppointment.SelectedAppointments) {
					needle.Appointments.IAppointment newAppointment = new needle.Appointments.Appointment();
					needle.Appointments.IPatient newPatient = null;
					newAppointment.Date = Appointment.Date.Date;
					// The start is StartHour plus a random share of the StartHour to EndHour span,
					// added to the source appointment's Date. With StartHour 8, EndHour 20 and a
					// draw of 0.5 it is 8 + 0.5 × 12 = 14 hours past that value.
					newAppointment.StartDate = Appointment.Date.AddHours(Define.Options.StartHour + _random.NextDouble() * ( Define.Options.EndHour - Define.Options.StartHour ));
					newAppointment.EndDate = newAppointment.StartDate.AddMinutes(30);
					newAppointment.String = string.Format("{0}", _random.Next());
					if (textEditAppointment != null) {
						textEditAppointment.Text = newAppointment.String;
					}
					// NextDouble is below 1, so the price always falls below 100.
					newAppointment.Price = (decimal)_random.NextDouble() * 100;
					newAppointment.IsNew = true;
					newAppointment.GradientBackColor = Define.Options.NewColor;
					newAppointment.Recurrence = needle.Appointments.mcDayInfoRecurrence.Once;
					// The floor of a draw in [0, 1) times 10 gives an image id from 0 to 9.
					newAppointment.ImageID = (int)Math.Floor(_random.NextDouble() * 10);
					newPatient = new needle.Appointments.Patient();
					newPatient.Name = string.Format("{0}", _random.NextDouble());
					newPatient.CODE = string.Format("{0}", _random.Next());
					newAppointment.Patient = newPatient;
					NeedleAppointmentUpdate(newAppointment);
					progressBarAppointments.Value++;
				}
			}
			// The lists are released only once, after all saves, and the calendar is then
			// refreshed from the same selection.
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();
			NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
		}
		progressBarAppointments.Value = 0;
		progressBarAppointments.Visible = false;
	}
	
	void OnMenuButtonExplorer_Click(object sender, System.EventArgs e)
	{
		new UI.Controls.XmlExplorer.TabbedXmlExplorerWindow().ShowDialog();
	}
		
	/// <summary>
	/// Builds an appointment on the picked calendar date at the current time of day, lasting 30
	/// minutes, with the default price and once-only recurrence. If the clock reads 14:20, it runs
	/// from 14:20 to 14:50 on that date.
	/// </summary>
	void OnMenuButtonAppointmentNew_Click(object sender, System.EventArgs e)
	{
		NeedleAppointmentRefresh(new needle.Appointments.Appointment( dateTimePickerCalendarDate.Value,
		                                                      0,
		                                                      "[Nueva cita, sin contenido.]",
		                                                      dateTimePickerCalendarDate.Value.Date.Add(System.DateTime.Now.TimeOfDay),
		                                                      dateTimePickerCalendarDate.Value.Date.Add(System.DateTime.Now.TimeOfDay).AddMinutes (30),
		                                                      Define.Options.Price,
		                                                      needle.Appointments.mcDayInfoRecurrence.Once
		                                                     ));
		// Adds whatever Appointment holds once NeedleAppointmentRefresh has returned.
		this.Appointments.Add(Appointment);
		NeedleAppointment();
		if (!tabControlNeedle.TabPages.Contains(tabPageAppointment)) {
			tabControlNeedle.TabPages.Add(tabPageAppointment);
		}
		tabControlNeedle.SelectedTab = tabPageAppointment;
	}

	/// <summary>
	/// Unlike the ribbon search, this first rebuilds patient autocomplete and then sets the filter
	/// to the prompt text itself, Cita.
	/// </summary>
	void OnMenuButtonAppointmentsQuery_Click(object sender, System.EventArgs e)
	{
		NeedlePatientsAutoComplete();
		QueryAppointmentsRelease();
		NeedleQueryAppointments();

		promptedTextBoxAppointmentsSearch.PromptText = "Cita";
		if (bindingListAppointments != null) {
			bindingListAppointments.Filter = promptedTextBoxAppointmentsSearch.PromptText;
		}
		if (!tabControlNeedle.TabPages.Contains(tabPageAppointmentsQuery)) {
			tabControlNeedle.TabPages.Add(tabPageAppointmentsQuery);
		}
		tabControlNeedle.SelectedTab = tabPageAppointmentsQuery;
	}
	
	/// <summary>
	/// Rebuilds patient autocomplete and reloads the patient query; the filter becomes the name
	/// prompt text, Nombre.
	/// </summary>
	void OnMenuButtonPatientsQuery_Click(object sender, System.EventArgs e)
	{
		NeedlePatientsAutoComplete();
		QueryPatientsRelease();
		NeedleQueryPatients();

		promptedTextBoxPatientsCODE.PromptText = "Código";
		promptedTextBoxPatientsSearch.PromptText = "Nombre";
		if (bindingListPatients != null) {
			bindingListPatients.Filter = promptedTextBoxPatientsSearch.PromptText;
		}

		if (!tabControlNeedle.TabPages.Contains(tabPagePatientsQuery)) {
			tabControlNeedle.TabPages.Add(tabPagePatientsQuery);
		}
		tabControlNeedle.SelectedTab = tabPagePatientsQuery;
	}

	/// <summary>
	/// The placeholder patient is loaded through NeedlePatientRefresh before its tab page is shown.
	/// </summary>
	void OnMenuButtonPatientNew_Click(object sender, System.EventArgs e)
	{
		NeedlePatientRefresh(new needle.Appointments.Patient("[Nuevo paciente, sin nombre.]"));
		NeedlePatient();
		if (!tabControlNeedle.TabPages.Contains(tabPagePatient)) {
			tabControlNeedle.TabPages.Add(tabPagePatient);
		}
		tabControlNeedle.SelectedTab = tabPagePatient;
	}

	/// <summary>
	/// Ends any in-place edit in the day calendar first. If there is no current appointment, no tab
	/// is opened.
	/// </summary>
	void OnMenuButtonAppointmentEdit_Click(object sender, System.EventArgs e)
	{
		if (dayCalendarAppointments.CurrentlyEditing) {
			dayCalendarAppointments.FinishEditing(true);
		}
		if (Appointment != null) {
			NeedleAppointmentRefresh(Appointment);
			NeedleAppointment();
			if (!tabControlNeedle.TabPages.Contains(tabPageAppointment)) {
				tabControlNeedle.TabPages.Add(tabPageAppointment);
			}
			tabControlNeedle.SelectedTab = tabPageAppointment;
		}
	}

	/// <summary>
	/// Shows the current appointment's patient when there is one, otherwise the standalone Patient.
	/// When neither exists, nothing opens.
	/// </summary>
	void OnMenuButtonPatientEdit_Click(object sender, System.EventArgs e)
	{
		if (Appointment != null) {
			if (Appointment.Patient != null) {
				NeedlePatientRefresh(Appointment.Patient);
				NeedlePatient();
				if (!tabControlNeedle.TabPages.Contains(tabPagePatient)) {
					tabControlNeedle.TabPages.Add(tabPagePatient);
				}
				tabControlNeedle.SelectedTab = tabPagePatient;
				return;
			}
			if (Patient != null) {
				NeedlePatientRefresh(Patient);
				NeedlePatient();
				if (!tabControlNeedle.TabPages.Contains(tabPagePatient)) {
					tabControlNeedle.TabPages.Add(tabPagePatient);
				}
				tabControlNeedle.SelectedTab = tabPagePatient;
				return;
			}
		}
		else
		if (Patient != null) {
			NeedlePatientRefresh(Patient);
			NeedlePatient();
			if (!tabControlNeedle.TabPages.Contains(tabPagePatient)) {
				tabControlNeedle.TabPages.Add(tabPagePatient);
			}
			tabControlNeedle.SelectedTab = tabPagePatient;
		}
	}

	/// <summary>
	/// Validate runs first so values typed into the focused control reach the bound objects before
	/// the month calendar's selected appointments are saved. The lists are then released and the
	/// selection reloaded.
	/// </summary>
	void OnMenuButtonCalendarUpdate_Click(object sender, System.EventArgs e)
	{
		Validate();
		if (dayCalendarAppointments.CurrentlyEditing) {
			dayCalendarAppointments.FinishEditing(true);
		}
		NeedleAppointmentsUpdate(monthCalendarAppointment.SelectedAppointments);
		NeedleAppointmentsRelease();
		NeedlePatientsRelease();
		NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
	}
	
	/// <summary>
	/// Saves the form's Appointments collection rather than the month selection, but still
	/// refreshes the calendar from the month selection.
	/// </summary>
	void OnMenuButtonAppointmentsSave_Click(object sender, System.EventArgs e)
	{
		Validate();
		if (dayCalendarAppointments.CurrentlyEditing) {
			dayCalendarAppointments.FinishEditing(true);
		}
		NeedleAppointmentsUpdate(Appointments);
		NeedleAppointmentsRelease();
		NeedlePatientsRelease();
		NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
	}
	
	/// <summary>
	/// The saved appointment passes through NeedleAppointmentRefresh, and its return value replaces
	/// Appointment.
	/// </summary>
	void OnMenuButtonAppointmentSave_Click(object sender, System.EventArgs e)
	{
		Validate();
		if (dayCalendarAppointments.CurrentlyEditing) {
			dayCalendarAppointments.FinishEditing(true);
		}
		if (Appointment != null) {
			Appointment = NeedleAppointmentRefresh(NeedleAppointmentUpdate(Appointment));
		}
	}
	
	void OnMenuButtonPatientSave_Click(object sender, System.EventArgs e)
	{
		Validate();
		if (dayCalendarAppointments.CurrentlyEditing) {
			dayCalendarAppointments.FinishEditing(true);
		}

		// When the current appointment has a patient, only that patient is saved; otherwise the
		// standalone Patient is, as the edit shows it.
		if (Appointment != null && Appointment.Patient != null) {
			Appointment.Patient = NeedlePatientRefresh(NeedlePatientUpdate(Appointment.Patient));
		}
		else
		if (Patient != null) {
			Patient = NeedlePatientRefresh(NeedlePatientUpdate(Patient));
		}
		// Patient autocomplete is rebuilt even when neither branch saved anything.
		NeedlePatientsAutoComplete();
	}

	/// <summary>
	/// Switches to another database file. All four cached lists are released before NeedleOpen, and
	/// cancelling the dialog changes nothing. The dialog starts in the folder of the current
	/// database path.
	/// </summary>
	void OnMenuButtonCalendarOpen_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.OpenFileDialog OpenFileDialog = new System.Windows.Forms.OpenFileDialog();

		OpenFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		OpenFileDialog.RestoreDirectory = true;
		OpenFileDialog.AddExtension = true;
		OpenFileDialog.CheckPathExists = true;
		OpenFileDialog.CheckFileExists = true;
		OpenFileDialog.Title = "Abrir calendario...";
		OpenFileDialog.Filter = "Needle calendar indb (*.indb)|*.indb|Todos los ficheros (*.*)|*.*";
		OpenFileDialog.DefaultExt = "Needle calendar indb (*.indb)|*.indb";
		OpenFileDialog.FilterIndex = 1;

		if (OpenFileDialog.ShowDialog() == DialogResult.OK)	{
			QueryAppointmentsRelease();
			QueryPatientsRelease();
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();
			NeedleOpen(OpenFileDialog.FileName);
		}
	}
	
	/// <summary>
	/// Writes a db4o backup through the container's extended interface after the cached lists are
	/// released, then reloads the calendar and shows a notice.
	/// </summary>
	void OnMenuButtonCalendarBackup_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();

		SaveFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		SaveFileDialog.RestoreDirectory = true;
		SaveFileDialog.AddExtension = true;
		SaveFileDialog.CheckPathExists = true;
		SaveFileDialog.CheckFileExists = false;
		SaveFileDialog.OverwritePrompt = true;
		SaveFileDialog.Title = "Guardar calendario como...";
		SaveFileDialog.Filter = "Needle calendar (*.indb)|*.indb|Todos los ficheros (*.*)|*.*";
		SaveFileDialog.DefaultExt = "Needle calendar (*.indb)|*.indb";
		SaveFileDialog.FilterIndex = 1;

		if (SaveFileDialog.ShowDialog() == DialogResult.OK)	{
			QueryAppointmentsRelease();
			QueryPatientsRelease();
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();
			client.Ext().Backup(SaveFileDialog.FileName);
			NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
			NotifyText("needle", "Cópia realizada.");
		}
	}
	
	/// <summary>
	/// After confirmation, the database path and its .backup directory name are both read from
	/// client before NeedleClose, because both are derived from it.
	/// </summary>
	void OnMenuButtonCalendarDefragment_Click(object sender, System.EventArgs e)
	{
		if( needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show(this, "Desea compactar calendario?","Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, styleGuideNeedle) == DialogResult.Yes) {
			QueryAppointmentsRelease();
			QueryPatientsRelease();
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();
			string backupDirectoryName = client.ToString() + ".backup";
			string databaseFileName = client.ToString();
			NeedleClose();
			bool compacted = true;
			try {
				// Directory.Delete without recursion throws on a non-empty folder; that exception
				// lands in the catch, which reports the failure and skips the success notice.
				if (System.IO.Directory.Exists(backupDirectoryName)) {
					System.IO.Directory.Delete(backupDirectoryName);
					Db4objects.Db4o.Defragment.Defragment.Defrag(databaseFileName);
				}
				else {
					Db4objects.Db4o.Defragment.Defragment.Defrag(databaseFileName);
				}
			}
			catch (Exception ex) {
				compacted = false;
				needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show("No se pudo compactar el calendario. " + ex.Message, styleGuideNeedle);
			}
			// The file is reopened and the calendar reloaded even when the compaction step threw;
			// success is told only when it did not.
			NeedleOpen(databaseFileName);
			NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
			if (compacted) {
				NotifyText("needle", "Compactación realizada.");
			}
		}
	}
		
	/// <summary>
	/// Reopens the same file. The path is read from client before NeedleClose, the cached lists are
	/// released, and the calendar is reloaded from the month selection.
	/// </summary>
	void OnMenuButtonCalendarSync_Click(object sender, System.EventArgs e)
	{
		if( needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show(this, "Desea sincronizar calendario?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, styleGuideNeedle) == DialogResult.Yes) {
			string databaseFileName = client.ToString();
			QueryAppointmentsRelease();
			QueryPatientsRelease();
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();
			NeedleClose();
			NeedleOpen(databaseFileName);
			NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
			NotifyText("needle", "Sincronización realizada.");
		}
	}
	
	/// <summary>
	/// Imports patients from the first worksheet of an Excel file through Office interop, one
	/// patient per row. Columns 1 to 6 fill name, code, start date, phone, address and work.
	/// Columns 7 and 8 are appended to Text, along with the cell comments from columns 1, 7 and 8,
	/// separated by newlines. Every row read, blank or not, is saved with NeedlePatientUpdate.
	/// </summary>
	void OnMenuButtonPatientsExcelImport_Click(object sender, System.EventArgs e)
	{
		// The Excel application is created only when none is held. It is quit and cleared after a
		// worksheet has been read.
		if (NeedleExcelDocument == null) {
			NeedleExcelDocument = new Microsoft.Office.Interop.Excel.ApplicationClass();
		}
		System.Windows.Forms.OpenFileDialog OpenFileDialog = new System.Windows.Forms.OpenFileDialog();

		OpenFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		OpenFileDialog.RestoreDirectory = true;
		OpenFileDialog.AddExtension = true;
		OpenFileDialog.CheckPathExists = true;
		OpenFileDialog.CheckFileExists = true;
		OpenFileDialog.Title = "Importar pacientes...";
		OpenFileDialog.Filter = "Needle patients xls (*.xls)|*.xls|Todos los ficheros (*.*)|*.*";
		OpenFileDialog.DefaultExt = "Needle patients xls (*.xls)|*.xls";
		OpenFileDialog.FilterIndex = 1;

		if (OpenFileDialog.ShowDialog() == DialogResult.OK) {
			// The third argument opens the workbook read-only.
			Microsoft.Office.Interop.Excel.Workbook MicrosoftExcelWorkbook = NeedleExcelDocument.Workbooks.Open(OpenFileDialog.FileName, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, true, true);
			Microsoft.Office.Interop.Excel.Worksheet	MicrosoftExcelWorksheet = (Microsoft.Office.Interop.Excel.Worksheet)MicrosoftExcelWorkbook.Worksheets[1];
			int startRow = Define.Options.StartRow;
			int maxRow = Define.Options.MaxRow;
			if (MicrosoftExcelWorksheet != null) {
				// Excel rows are one-based. Loop row 0 reads sheet row StartRow, so StartRow 2
				// with MaxRow 100 reads rows 2 to 101.
				for (int row = 0; row < maxRow; row++) {
					Microsoft.Office.Interop.Excel.Range Range = null;
					needle.Appointments.Patient Patient = new needle.Appointments.Patient();
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 1] as Microsoft.Office.Interop.Excel.Range;
					Patient.Name = Range.Text.ToString();
					if (Range.Comment != null) {
						Patient.Text += Range.Comment.Text();
					}
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 2] as Microsoft.Office.Interop.Excel.Range;
					Patient.CODE = Range.Text.ToString();
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 3] as Microsoft.Office.Interop.Excel.Range;
					// A date cell that cannot be parsed is ignored, and StartDate keeps whatever
					// the new Patient started with.
					try {
						Patient.StartDate = System.DateTime.Parse(Range.Text.ToString());
					}
					catch {}
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 4] as Microsoft.Office.Interop.Excel.Range;
					Patient.Phone = Range.Text.ToString();
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 5] as Microsoft.Office.Interop.Excel.Range;
					Patient.Address = Range.Text.ToString();
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 6] as Microsoft.Office.Interop.Excel.Range;
					Patient.Work = Range.Text.ToString();
					Patient.Text += "\n";
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 7] as Microsoft.Office.Interop.Excel.Range;
					Patient.Text += Range.Text.ToString();
					Patient.Text += "\n";
					if (Range.Comment != null) {
						Patient.Text += Range.Comment.Text();
					}
					Patient.Text += "\n";
					Range = MicrosoftExcelWorksheet.Cells[(row + startRow), 8] as Microsoft.Office.Interop.Excel.Range;
					Patient.Text += Range.Text.ToString();
					Patient.Text += "\n";
					if (Range.Comment != null) {
						Patient.Text += Range.Comment.Text();
					}
					NeedlePatientUpdate(Patient);
				}
				if (NeedleExcelDocument != null) {
					NeedleExcelDocument.DisplayAlerts = false;
					NeedleExcelDocument.Quit();
					NeedleExcelDocument = null;
				}
			}
		}
	}
	
	/// <summary>
	/// The notice is shown only after NeedleAppointmentsExportToXml returns, and cancelling the
	/// dialog skips both.
	/// </summary>
	void OnMenuButtonAppointmentsExport_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();

		SaveFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		SaveFileDialog.RestoreDirectory = true;
		SaveFileDialog.AddExtension = true;
		SaveFileDialog.CheckPathExists = true;
		SaveFileDialog.CheckFileExists = false;
		SaveFileDialog.OverwritePrompt = true;
		SaveFileDialog.Title = "Exportar citas...";
		SaveFileDialog.Filter = "Needle appointments xml (*.xml)|*.xml|Todos los ficheros (*.*)|*.*";
		SaveFileDialog.DefaultExt = "Needle appointments xml (*.xml)|*.xml";
		SaveFileDialog.FilterIndex = 1;

		if (SaveFileDialog.ShowDialog() == DialogResult.OK)	{
			NeedleAppointmentsExportToXml(SaveFileDialog.FileName);
			NotifyText("needle", "Exportación realizada.");
		}
	}
	
	/// <summary>
	/// The XML file chosen in the dialog is handed to NeedleAppointmentsImportFromXml, and a notice
	/// follows once it returns.
	/// </summary>
	void OnMenuButtonAppointmentsImport_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.OpenFileDialog OpenFileDialog = new System.Windows.Forms.OpenFileDialog();

		OpenFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		OpenFileDialog.RestoreDirectory = true;
		OpenFileDialog.AddExtension = true;
		OpenFileDialog.CheckPathExists = true;
		OpenFileDialog.CheckFileExists = true;
		OpenFileDialog.Title = "Importar citas...";
		OpenFileDialog.Filter = "Needle appointments xml (*.xml)|*.xml|Todos los ficheros (*.*)|*.*";
		OpenFileDialog.DefaultExt = "Needle appointments xml (*.xml)|*.xml";
		OpenFileDialog.FilterIndex = 1;

		if (OpenFileDialog.ShowDialog() == DialogResult.OK)	{
			NeedleAppointmentsImportFromXml(OpenFileDialog.FileName);
			NotifyText("needle", "Importación realizada.");
		}
	}
	
	/// <summary>
	/// Writes patients to the chosen XML file through NeedlePatientsExportToXml, then shows a
	/// notice.
	/// </summary>
	void OnMenuButtonPatientsExport_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();

		SaveFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		SaveFileDialog.RestoreDirectory = true;
		SaveFileDialog.AddExtension = true;
		SaveFileDialog.CheckPathExists = true;
		SaveFileDialog.CheckFileExists = false;
		SaveFileDialog.OverwritePrompt = true;
		SaveFileDialog.Title = "Exportar pacientes...";
		SaveFileDialog.Filter = "Needle patients xml (*.xml)|*.xml|Todos los ficheros (*.*)|*.*";
		SaveFileDialog.DefaultExt = "Needle patients xml (*.xml)|*.xml";
		SaveFileDialog.FilterIndex = 1;

		if (SaveFileDialog.ShowDialog() == DialogResult.OK)	{
			NeedlePatientsExportToXml(SaveFileDialog.FileName);
			NotifyText("needle", "Exportación realizada.");
		}
	}
	
	/// <summary>
	/// Reads patients from the chosen XML file through NeedlePatientsImportFromXml, then shows a
	/// notice.
	/// </summary>
	void OnMenuButtonPatientsImport_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.OpenFileDialog OpenFileDialog = new System.Windows.Forms.OpenFileDialog();

		OpenFileDialog.InitialDirectory = new System.IO.FileInfo(client.ToString()).DirectoryName;
		OpenFileDialog.RestoreDirectory = true;
		OpenFileDialog.AddExtension = true;
		OpenFileDialog.CheckPathExists = true;
		OpenFileDialog.CheckFileExists = true;
		OpenFileDialog.Title = "Importar pacientes...";
		OpenFileDialog.Filter = "Needle patients xml (*.xml)|*.xml|Todos los ficheros (*.*)|*.*";
		OpenFileDialog.DefaultExt = "Needle patients xml (*.xml)|*.xml";
		OpenFileDialog.FilterIndex = 1;

		if (OpenFileDialog.ShowDialog() == DialogResult.OK)	{
			NeedlePatientsImportFromXml(OpenFileDialog.FileName);
			NotifyText("needle", "Importación realizada.");
		}
	}
		
	void OnMenuButtonAbout_Click(object sender, System.EventArgs e)
	{
		NeedleAbout();
	}
	
	/// <summary>
	/// NeedleSetup runs only when the settings dialog closes with OK.
	/// </summary>
	void OnMenuButtonSetup_Click(object sender, System.EventArgs e)
	{
		Settings settings = new Settings();
		if (settings.ShowDialog() == DialogResult.OK) {
			NeedleSetup();
		}
	}

	void OnMenuButtonProperties_Click(object sender, System.EventArgs e)
	{
		NeedleProperties();
	}
	
	/// <summary>
	/// Opens the users dialog modally.
	/// </summary>
	void OnMenuButtonSecure_Click(object sender, System.EventArgs e)
	{
		new needle.UI.Security.Users().ShowDialog();
	}
	#endregion Ribbon Menu
	#endregion ToolbarEventArgs
}
}
