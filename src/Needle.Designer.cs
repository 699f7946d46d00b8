using System;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Db4objects.Db4o;
using needle.UI.Controls.Day;

namespace needle.UI
{
	/// <summary>
	/// Summary description for Needle.
	/// </summary>
	public partial class Needle : Form	
	{
		#region Initialize Application

		/// <summary>
		/// Builds the main window; designer generated, so sizes, positions and captions come from
		/// the resource file via ApplyResources, not from this code. Layout is suspended and each
		/// grid, picture box and spinner is wrapped in BeginInit/EndInit, so properties set here
		/// apply together rather than one by one. The draw tool is given its calendar before
		/// becoming the calendar's active tool. The tray icon's click, its double click and the
		/// form's Shown event all run NeedleShown.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			needle.UI.Controls.Day.DrawTool drawTool1 = new needle.UI.Controls.Day.DrawTool();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Needle));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyleAppointmentsPatientQueryDate = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStylePatientsPhone = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyleAppointmentsDate = new System.Windows.Forms.DataGridViewCellStyle();
			this.dayCalendarAppointments = new needle.UI.Controls.Day.DayCalendar();
			this.imageListAction = new System.Windows.Forms.ImageList(this.components);
			this.imageMenuAction = new System.Windows.Forms.ImageList(this.components);
			this.tabPanelAppointment = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.checkBoxLocked = new needle.UI.Controls.Flat.Windows.Forms.CheckBox();
			this.styleGuideNeedle = new needle.UI.Controls.Flat.Windows.Forms.StyleGuide(this.components);
			this.tabPanelFieldsAppointment = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonMenuButtonAppointmentSave = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonAppointmentPatientEdit = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.pictureBoxAppointment = new System.Windows.Forms.PictureBox();
			this.checkBoxReceive = new needle.UI.Controls.Flat.Windows.Forms.CheckBox();
			this.checkBoxInvoice = new needle.UI.Controls.Flat.Windows.Forms.CheckBox();
			this.labelCode = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.labelCita = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.ribbonPanelAppointmentText = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.linkTextBoxCODE = new needle.UI.Controls.TextBox.LinkTextBox();
			this.linkTextBoxName = new needle.UI.Controls.TextBox.LinkTextBox();
			this.tabPanelPatient = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.tabPanelFieldsPatient = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonMenuButtonPatientText = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonPatientSave = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonPatientAppointmentsEdit = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.pictureBoxPatient = new System.Windows.Forms.PictureBox();
			this.datePickerBorn = new needle.UI.Controls.Flat.Windows.Forms.DatePicker();
			this.labelNif = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.textBoxCODE = new needle.UI.Controls.Flat.Windows.Forms.TextBox();
			this.textBoxName = new needle.UI.Controls.Flat.Windows.Forms.TextBox();
			this.ribbonPanelPatientText = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.dataGridViewAppointmentsPatient = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.textBoxWork = new needle.UI.Controls.Flat.Windows.Forms.TextBox();
			this.labelName = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.textBoxPhone = new needle.UI.Controls.Flat.Windows.Forms.TextBox();
			this.textBoxDireccion = new needle.UI.Controls.Flat.Windows.Forms.TextBox();
			this.labelWork = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.labelDireccion = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.labelBorn = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.labelPhone = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.tabPanelAppointments = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonPanelAppointments = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.tabPanelFieldsAppointments = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonMenuButtonAppointmentsSave = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonPatientNew = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonPatientEdit = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonAppointmentNew = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.ribbonMenuButtonAppointmentEdit = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.pictureBoxAppointments = new System.Windows.Forms.PictureBox();
			this.tabPanelPatientsQuery = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonPanelPatients = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.dataGridViewPatients = new System.Windows.Forms.DataGridView();
			this.PatientIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PatientNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PatientPhoneColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPanelFieldsPatients = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.promptedTextBoxPatientsCODE = new needle.UI.Controls.TextBox.PromptedTextBox();
			this.promptedTextBoxPatientsSearch = new needle.UI.Controls.TextBox.PromptedTextBox();
			this.ribbonMenuButtonPatientSearch = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.numericUpDownPageCountPatients = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownPagePatients = new System.Windows.Forms.NumericUpDown();
			this.labelPatientsPage = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.numericUpDownPageSizePatients = new System.Windows.Forms.NumericUpDown();
			this.tabPanelAppointmentsQuery = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonPanelAppointmentsQuery = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.dataGridViewAppointments = new System.Windows.Forms.DataGridView();
			this.AppointmentIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AppointmentImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.AppointmentSubjectColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AppointmentPatientColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.AppointmentPatientNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AppointmentDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AppointmentReceiveColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.AppointmentInvoiceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.AppointmentLockedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.tabPanelFieldsQuery = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.datePickerQueryAppointments = new needle.UI.Controls.Flat.Windows.Forms.DatePicker();
			this.checkBoxLockedQuery = new needle.UI.Controls.Flat.Windows.Forms.CheckBox();
			this.checkBoxInvoiceQuery = new needle.UI.Controls.Flat.Windows.Forms.CheckBox();
			this.checkBoxReceiveQuery = new needle.UI.Controls.Flat.Windows.Forms.CheckBox();
			this.promptedTextBoxAppointmentsSearch = new needle.UI.Controls.TextBox.PromptedTextBox();
			this.ribbonMenuAppointmentButtonSearch = new needle.UI.Controls.RibbonStyle.RibbonMenuButton();
			this.numericUpDownPageCountAppointments = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownPageAppointments = new System.Windows.Forms.NumericUpDown();
			this.labelPage = new needle.UI.Controls.Flat.Windows.Forms.Label();
			this.numericUpDownPageSizeAppointments = new System.Windows.Forms.NumericUpDown();
			this.tabPanelCalendar = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonPanelCalendar = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.monthCalendarAppointment = new needle.UI.Controls.Month.MonthCalendar();
			this.tabPanelFieldsCalendar = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.dateTimePickerCalendarDate = new needle.UI.Controls.Flat.Windows.Forms.DatePicker();
			this.pictureBoxCalendar = new System.Windows.Forms.PictureBox();
			this.progressBarAppointments = new System.Windows.Forms.ProgressBar();
			this.tabPanelProperties = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.ribbonPanelProperties = new needle.UI.Controls.RibbonStyle.RibbonPanel();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.tabPanelFieldsProperties = new needle.UI.Controls.RibbonStyle.TabPanel();
			this.imageListPopupAppointment = new needle.UI.Controls.ImageListPopup();
			this.imageListPopupAppointments = new needle.UI.Controls.ImageListPopup();
			this.ribbonButtonReload = new needle.UI.Controls.RibbonStyle.RibbonButton();
			this.notifyIconEX = new needle.UI.Controls.NotifyIconEx();
			this.tabPanelAppointment.SuspendLayout();
			this.tabPanelFieldsAppointment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppointment)).BeginInit();
			this.tabPanelPatient.SuspendLayout();
			this.tabPanelFieldsPatient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatient)).BeginInit();
			this.ribbonPanelPatientText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointmentsPatient)).BeginInit();
			this.tabPanelAppointments.SuspendLayout();
			this.ribbonPanelAppointments.SuspendLayout();
			this.tabPanelFieldsAppointments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppointments)).BeginInit();
			this.tabPanelPatientsQuery.SuspendLayout();
			this.ribbonPanelPatients.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPatients)).BeginInit();
			this.tabPanelFieldsPatients.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageCountPatients)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPagePatients)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageSizePatients)).BeginInit();
			this.tabPanelAppointmentsQuery.SuspendLayout();
			this.ribbonPanelAppointmentsQuery.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).BeginInit();
			this.tabPanelFieldsQuery.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageCountAppointments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageAppointments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageSizeAppointments)).BeginInit();
			this.tabPanelCalendar.SuspendLayout();
			this.ribbonPanelCalendar.SuspendLayout();
			this.tabPanelFieldsCalendar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalendar)).BeginInit();
			this.tabPanelProperties.SuspendLayout();
			this.ribbonPanelProperties.SuspendLayout();
			this.SuspendLayout();
			// 
			// dayCalendarAppointments
			// 
			drawTool1.DayCalendar = this.dayCalendarAppointments;
			this.dayCalendarAppointments.ActiveTool = drawTool1;
			resources.ApplyResources(this.dayCalendarAppointments, "dayCalendarAppointments");
			this.dayCalendarAppointments.Name = "dayCalendarAppointments";
			this.dayCalendarAppointments.SelectDate = new System.DateTime(2007, 7, 22, 0, 0, 0, 0);
			this.dayCalendarAppointments.SelectedAppointment = null;
			this.dayCalendarAppointments.SelectionEnd = new System.DateTime(2007, 7, 22, 10, 21, 10, 734);
			this.dayCalendarAppointments.SelectionStart = new System.DateTime(2007, 7, 22, 10, 21, 10, 734);
			this.dayCalendarAppointments.StartHour = 6;
			this.dayCalendarAppointments.WorkingHourEnd = 23;
			this.dayCalendarAppointments.WorkingHourStart = 0;
			this.dayCalendarAppointments.WorkingMinuteEnd = 59;
			this.dayCalendarAppointments.WorkingMinuteStart = 0;
			this.dayCalendarAppointments.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnAppointment_Click);
			// 
			// imageListAction
			// 
			this.imageListAction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAction.ImageStream")));
			this.imageListAction.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.imageListAction.Images.SetKeyName(0, "");
			this.imageListAction.Images.SetKeyName(1, "");
			this.imageListAction.Images.SetKeyName(2, "");
			this.imageListAction.Images.SetKeyName(3, "");
			this.imageListAction.Images.SetKeyName(4, "");
			this.imageListAction.Images.SetKeyName(5, "");
			this.imageListAction.Images.SetKeyName(6, "");
			this.imageListAction.Images.SetKeyName(7, "");
			this.imageListAction.Images.SetKeyName(8, "");
			this.imageListAction.Images.SetKeyName(9, "");
			this.imageListAction.Images.SetKeyName(10, "");
			this.imageListAction.Images.SetKeyName(11, "");
			this.imageListAction.Images.SetKeyName(12, "");
			this.imageListAction.Images.SetKeyName(13, "");
			this.imageListAction.Images.SetKeyName(14, "");
			this.imageListAction.Images.SetKeyName(15, "");
			this.imageListAction.Images.SetKeyName(16, "");
			this.imageListAction.Images.SetKeyName(17, "");
			this.imageListAction.Images.SetKeyName(18, "");
			this.imageListAction.Images.SetKeyName(19, "");
			this.imageListAction.Images.SetKeyName(20, "");
			this.imageListAction.Images.SetKeyName(21, "");
			this.imageListAction.Images.SetKeyName(22, "");
			this.imageListAction.Images.SetKeyName(23, "");
			this.imageListAction.Images.SetKeyName(24, "");
			this.imageListAction.Images.SetKeyName(25, "");
			this.imageListAction.Images.SetKeyName(26, "");
			this.imageListAction.Images.SetKeyName(27, "");
			this.imageListAction.Images.SetKeyName(28, "");
			this.imageListAction.Images.SetKeyName(29, "");
			this.imageListAction.Images.SetKeyName(30, "");
			this.imageListAction.Images.SetKeyName(31, "");
			this.imageListAction.Images.SetKeyName(32, "");
			this.imageListAction.Images.SetKeyName(33, "");
			this.imageListAction.Images.SetKeyName(34, "");
			this.imageListAction.Images.SetKeyName(35, "");
			this.imageListAction.Images.SetKeyName(36, "");
			this.imageListAction.Images.SetKeyName(37, "");
			this.imageListAction.Images.SetKeyName(38, "");
			this.imageListAction.Images.SetKeyName(39, "");
			this.imageListAction.Images.SetKeyName(40, "");
			this.imageListAction.Images.SetKeyName(41, "");
			this.imageListAction.Images.SetKeyName(42, "");
			this.imageListAction.Images.SetKeyName(43, "");
			this.imageListAction.Images.SetKeyName(44, "");
			this.imageListAction.Images.SetKeyName(45, "");
			this.imageListAction.Images.SetKeyName(46, "");
			this.imageListAction.Images.SetKeyName(47, "");
			this.imageListAction.Images.SetKeyName(48, "");
			this.imageListAction.Images.SetKeyName(49, "");
			this.imageListAction.Images.SetKeyName(50, "");
			this.imageListAction.Images.SetKeyName(51, "");
			this.imageListAction.Images.SetKeyName(52, "");
			this.imageListAction.Images.SetKeyName(53, "");
			this.imageListAction.Images.SetKeyName(54, "");
			this.imageListAction.Images.SetKeyName(55, "");
			this.imageListAction.Images.SetKeyName(56, "");
			this.imageListAction.Images.SetKeyName(57, "");
			this.imageListAction.Images.SetKeyName(58, "");
			this.imageListAction.Images.SetKeyName(59, "");
			this.imageListAction.Images.SetKeyName(60, "");
			this.imageListAction.Images.SetKeyName(61, "");
			this.imageListAction.Images.SetKeyName(62, "");
			this.imageListAction.Images.SetKeyName(63, "");
			this.imageListAction.Images.SetKeyName(64, "");
			this.imageListAction.Images.SetKeyName(65, "");
			this.imageListAction.Images.SetKeyName(66, "");
			this.imageListAction.Images.SetKeyName(67, "");
			this.imageListAction.Images.SetKeyName(68, "");
			this.imageListAction.Images.SetKeyName(69, "");
			this.imageListAction.Images.SetKeyName(70, "");
			this.imageListAction.Images.SetKeyName(71, "");
			this.imageListAction.Images.SetKeyName(72, "");
			this.imageListAction.Images.SetKeyName(73, "");
			this.imageListAction.Images.SetKeyName(74, "");
			this.imageListAction.Images.SetKeyName(75, "");
			this.imageListAction.Images.SetKeyName(76, "");
			this.imageListAction.Images.SetKeyName(77, "");
			this.imageListAction.Images.SetKeyName(78, "");
			this.imageListAction.Images.SetKeyName(79, "");
			this.imageListAction.Images.SetKeyName(80, "");
			this.imageListAction.Images.SetKeyName(81, "");
			this.imageListAction.Images.SetKeyName(82, "");
			this.imageListAction.Images.SetKeyName(83, "");
			this.imageListAction.Images.SetKeyName(84, "");
			this.imageListAction.Images.SetKeyName(85, "");
			this.imageListAction.Images.SetKeyName(86, "");
			this.imageListAction.Images.SetKeyName(87, "");
			this.imageListAction.Images.SetKeyName(88, "");
			this.imageListAction.Images.SetKeyName(89, "");
			this.imageListAction.Images.SetKeyName(90, "");
			this.imageListAction.Images.SetKeyName(91, "");
			this.imageListAction.Images.SetKeyName(92, "");
			this.imageListAction.Images.SetKeyName(93, "");
			this.imageListAction.Images.SetKeyName(94, "");
			this.imageListAction.Images.SetKeyName(95, "");
			this.imageListAction.Images.SetKeyName(96, "");
			this.imageListAction.Images.SetKeyName(97, "");
			this.imageListAction.Images.SetKeyName(98, "");
			this.imageListAction.Images.SetKeyName(99, "");
			this.imageListAction.Images.SetKeyName(100, "");
			this.imageListAction.Images.SetKeyName(101, "");
			this.imageListAction.Images.SetKeyName(102, "");
			this.imageListAction.Images.SetKeyName(103, "");
			this.imageListAction.Images.SetKeyName(104, "file-save.png");
			this.imageListAction.Images.SetKeyName(105, "edit.png");
			this.imageListAction.Images.SetKeyName(106, "file-new.png");
			// 
			// imageMenuAction
			// 
			this.imageMenuAction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMenuAction.ImageStream")));
			this.imageMenuAction.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.imageMenuAction.Images.SetKeyName(0, "");
			this.imageMenuAction.Images.SetKeyName(1, "");
			this.imageMenuAction.Images.SetKeyName(2, "");
			this.imageMenuAction.Images.SetKeyName(3, "");
			this.imageMenuAction.Images.SetKeyName(4, "");
			this.imageMenuAction.Images.SetKeyName(5, "");
			this.imageMenuAction.Images.SetKeyName(6, "");
			this.imageMenuAction.Images.SetKeyName(7, "");
			this.imageMenuAction.Images.SetKeyName(8, "");
			this.imageMenuAction.Images.SetKeyName(9, "");
			this.imageMenuAction.Images.SetKeyName(10, "");
			this.imageMenuAction.Images.SetKeyName(11, "");
			this.imageMenuAction.Images.SetKeyName(12, "");
			this.imageMenuAction.Images.SetKeyName(13, "");
			this.imageMenuAction.Images.SetKeyName(14, "");
			this.imageMenuAction.Images.SetKeyName(15, "");
			this.imageMenuAction.Images.SetKeyName(16, "");
			this.imageMenuAction.Images.SetKeyName(17, "");
			this.imageMenuAction.Images.SetKeyName(18, "");
			this.imageMenuAction.Images.SetKeyName(19, "");
			this.imageMenuAction.Images.SetKeyName(20, "");
			this.imageMenuAction.Images.SetKeyName(21, "");
			this.imageMenuAction.Images.SetKeyName(22, "");
			this.imageMenuAction.Images.SetKeyName(23, "");
			this.imageMenuAction.Images.SetKeyName(24, "");
			this.imageMenuAction.Images.SetKeyName(25, "");
			this.imageMenuAction.Images.SetKeyName(26, "");
			this.imageMenuAction.Images.SetKeyName(27, "");
			this.imageMenuAction.Images.SetKeyName(28, "");
			this.imageMenuAction.Images.SetKeyName(29, "");
			this.imageMenuAction.Images.SetKeyName(30, "");
			this.imageMenuAction.Images.SetKeyName(31, "");
			this.imageMenuAction.Images.SetKeyName(32, "");
			this.imageMenuAction.Images.SetKeyName(33, "");
			this.imageMenuAction.Images.SetKeyName(34, "");
			this.imageMenuAction.Images.SetKeyName(35, "");
			this.imageMenuAction.Images.SetKeyName(36, "");
			this.imageMenuAction.Images.SetKeyName(37, "");
			this.imageMenuAction.Images.SetKeyName(38, "");
			this.imageMenuAction.Images.SetKeyName(39, "");
			this.imageMenuAction.Images.SetKeyName(40, "");
			// 
			// tabPanelAppointment
			// 
			this.tabPanelAppointment.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelAppointment.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelAppointment.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelAppointment.Caption = "";
			this.tabPanelAppointment.Controls.Add(this.checkBoxLocked);
			this.tabPanelAppointment.Controls.Add(this.tabPanelFieldsAppointment);
			this.tabPanelAppointment.Controls.Add(this.checkBoxReceive);
			this.tabPanelAppointment.Controls.Add(this.checkBoxInvoice);
			this.tabPanelAppointment.Controls.Add(this.labelCode);
			this.tabPanelAppointment.Controls.Add(this.labelCita);
			this.tabPanelAppointment.Controls.Add(this.ribbonPanelAppointmentText);
			this.tabPanelAppointment.Controls.Add(this.linkTextBoxCODE);
			this.tabPanelAppointment.Controls.Add(this.linkTextBoxName);
			resources.ApplyResources(this.tabPanelAppointment, "tabPanelAppointment");
			this.tabPanelAppointment.Name = "tabPanelAppointment";
			this.tabPanelAppointment.Opacity = 255;
			this.tabPanelAppointment.Speed = 1;
			// 
			// checkBoxLocked
			// 
			this.checkBoxLocked.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxLocked.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxLocked.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxLocked.ButtonColor = System.Drawing.Color.Transparent;
			this.checkBoxLocked.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.checkBoxLocked.Checked = false;
			this.checkBoxLocked.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.checkBoxLocked.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxLocked.EditFocusedColor = System.Drawing.Color.White;
			this.checkBoxLocked.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxLocked.FlashColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.checkBoxLocked, "checkBoxLocked");
			this.checkBoxLocked.Name = "checkBoxLocked";
			this.checkBoxLocked.ParentStyle = false;
			this.checkBoxLocked.ReadOnly = false;
			this.checkBoxLocked.Style = this.styleGuideNeedle;
			this.checkBoxLocked.TextColor = System.Drawing.Color.Black;
			this.checkBoxLocked.CheckedChanged += new System.EventHandler(this.checkBoxLocked_CheckedChanged);
			// 
			// styleGuideNeedle
			// 
			this.styleGuideNeedle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.ButtonBorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.ButtonFlashColor = System.Drawing.Color.SteelBlue;
			this.styleGuideNeedle.ButtonHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.styleGuideNeedle.ButtonPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.ButtonTextColor = System.Drawing.Color.Black;
			this.styleGuideNeedle.CalendarBackColor = System.Drawing.Color.LightBlue;
			this.styleGuideNeedle.CalendarForeColor = System.Drawing.Color.Lavender;
			this.styleGuideNeedle.CalendarTitleBackColor = System.Drawing.Color.Transparent;
			this.styleGuideNeedle.CalendarTitleForeColor = System.Drawing.Color.SlateGray;
			this.styleGuideNeedle.CalendarTrailingForeColor = System.Drawing.Color.Lavender;
			this.styleGuideNeedle.CheckBoxColor = System.Drawing.Color.Transparent;
			this.styleGuideNeedle.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.styleGuideNeedle.CollapsiblePanelBackColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.CollapsiblePanelBarBackColor = System.Drawing.Color.SteelBlue;
			this.styleGuideNeedle.CollapsiblePanelEndColor = System.Drawing.Color.LightSlateGray;
			this.styleGuideNeedle.CollapsiblePanelLineEndColor = System.Drawing.Color.Lavender;
			this.styleGuideNeedle.CollapsiblePanelLineStartColor = System.Drawing.Color.White;
			this.styleGuideNeedle.CollapsiblePanelLinkColor = System.Drawing.Color.White;
			this.styleGuideNeedle.CollapsiblePanelStartColor = System.Drawing.Color.CornflowerBlue;
			this.styleGuideNeedle.CollapsiblePanelTitleFontColor = System.Drawing.Color.White;
			this.styleGuideNeedle.DataGridAlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.styleGuideNeedle.DataGridBackColor = System.Drawing.Color.White;
			this.styleGuideNeedle.DataGridBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.DataGridCaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.DataGridCaptionForeColor = System.Drawing.Color.White;
			this.styleGuideNeedle.DataGridForeColor = System.Drawing.Color.Black;
			this.styleGuideNeedle.DataGridHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.DataGridHeaderForeColor = System.Drawing.Color.Black;
			this.styleGuideNeedle.DataGridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.DataGridLinkColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.DataGridParentRowsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.DataGridParentRowsForeColor = System.Drawing.Color.Black;
			this.styleGuideNeedle.DataGridSelectionBackColor = System.Drawing.Color.Navy;
			this.styleGuideNeedle.DataGridSelectionForeColor = System.Drawing.Color.White;
			this.styleGuideNeedle.DisabledTextColor = System.Drawing.SystemColors.GrayText;
			this.styleGuideNeedle.DockingActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(181)))));
			this.styleGuideNeedle.DockingActiveTextColor = System.Drawing.Color.White;
			this.styleGuideNeedle.DockingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.styleGuideNeedle.DockingInactiveTextColor = System.Drawing.Color.Black;
			this.styleGuideNeedle.DockingResizeBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.styleGuideNeedle.EditButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.styleGuideNeedle.EditButtonHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.styleGuideNeedle.EditButtonPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.styleGuideNeedle.EditFocusedColor = System.Drawing.Color.White;
			this.styleGuideNeedle.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.styleGuideNeedle.FlashColor = System.Drawing.Color.SlateGray;
			this.styleGuideNeedle.InfiniteProgressEndColor = System.Drawing.Color.White;
			this.styleGuideNeedle.InfiniteProgressStartColor = System.Drawing.Color.SlateGray;
			this.styleGuideNeedle.LabelColor = System.Drawing.Color.Transparent;
			this.styleGuideNeedle.NegativeNumberColor = System.Drawing.Color.Black;
			this.styleGuideNeedle.PanelAssBottomAreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.PanelAssClientAreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.PanelAssLeftOptionsColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.PanelAssLeftTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.PanelAssRightTitleColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.PanelBottomAreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.styleGuideNeedle.PanelClientAreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.PanelItemAssBackColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.PanelItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.styleGuideNeedle.PanelItemFlashColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.PanelItemForeColor = System.Drawing.Color.White;
			this.styleGuideNeedle.PanelLeftOptionsColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.PanelTopOptionsColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.styleGuideNeedle.PictureBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.PlansOfColors = needle.UI.Controls.Flat.Windows.Forms.PlansColors.QuietNeedle;
			this.styleGuideNeedle.RadioButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(213)))));
			this.styleGuideNeedle.TabControlBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.TaskPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.TaskPanelBarBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.styleGuideNeedle.TaskPanelTitleBackColor = System.Drawing.Color.LightSteelBlue;
			this.styleGuideNeedle.TaskPanelTitleForeColor = System.Drawing.Color.White;
			this.styleGuideNeedle.TextColor = System.Drawing.Color.Black;
			// 
			// tabPanelFieldsAppointment
			// 
			this.tabPanelFieldsAppointment.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsAppointment.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsAppointment.Caption = "";
			this.tabPanelFieldsAppointment.Controls.Add(this.ribbonMenuButtonAppointmentSave);
			this.tabPanelFieldsAppointment.Controls.Add(this.ribbonMenuButtonAppointmentPatientEdit);
			this.tabPanelFieldsAppointment.Controls.Add(this.pictureBoxAppointment);
			resources.ApplyResources(this.tabPanelFieldsAppointment, "tabPanelFieldsAppointment");
			this.tabPanelFieldsAppointment.Name = "tabPanelFieldsAppointment";
			this.tabPanelFieldsAppointment.Opacity = 255;
			this.tabPanelFieldsAppointment.Speed = 1;
			// 
			// ribbonMenuButtonAppointmentSave
			// 
			this.ribbonMenuButtonAppointmentSave.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonAppointmentSave.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonAppointmentSave.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonAppointmentSave.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentSave.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentSave.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentSave.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentSave.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentSave.FadingSpeed = 35;
			this.ribbonMenuButtonAppointmentSave.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.ribbonMenuButtonAppointmentSave, "ribbonMenuButtonAppointmentSave");
			this.ribbonMenuButtonAppointmentSave.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonAppointmentSave.ImageList = this.imageListAction;
			this.ribbonMenuButtonAppointmentSave.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuButtonAppointmentSave.ImageOffset = 0;
			this.ribbonMenuButtonAppointmentSave.IsPressed = false;
			this.ribbonMenuButtonAppointmentSave.KeepPress = false;
			this.ribbonMenuButtonAppointmentSave.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentSave.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentSave.Name = "ribbonMenuButtonAppointmentSave";
			this.ribbonMenuButtonAppointmentSave.Radius = 6;
			this.ribbonMenuButtonAppointmentSave.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonAppointmentSave.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonAppointmentSave.SplitDistance = 0;
			this.ribbonMenuButtonAppointmentSave.Title = "";
			this.ribbonMenuButtonAppointmentSave.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonAppointmentSave.Click += new System.EventHandler(this.ribbonMenuButtonAppointmentSave_Click);
			// 
			// ribbonMenuButtonAppointmentPatientEdit
			// 
			resources.ApplyResources(this.ribbonMenuButtonAppointmentPatientEdit, "ribbonMenuButtonAppointmentPatientEdit");
			this.ribbonMenuButtonAppointmentPatientEdit.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonAppointmentPatientEdit.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonAppointmentPatientEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonAppointmentPatientEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentPatientEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentPatientEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentPatientEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentPatientEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentPatientEdit.FadingSpeed = 35;
			this.ribbonMenuButtonAppointmentPatientEdit.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonAppointmentPatientEdit.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonAppointmentPatientEdit.ImageList = this.imageListAction;
			this.ribbonMenuButtonAppointmentPatientEdit.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuButtonAppointmentPatientEdit.ImageOffset = 0;
			this.ribbonMenuButtonAppointmentPatientEdit.IsPressed = false;
			this.ribbonMenuButtonAppointmentPatientEdit.KeepPress = false;
			this.ribbonMenuButtonAppointmentPatientEdit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentPatientEdit.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentPatientEdit.Name = "ribbonMenuButtonAppointmentPatientEdit";
			this.ribbonMenuButtonAppointmentPatientEdit.Radius = 6;
			this.ribbonMenuButtonAppointmentPatientEdit.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonAppointmentPatientEdit.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonAppointmentPatientEdit.SplitDistance = 0;
			this.ribbonMenuButtonAppointmentPatientEdit.Title = "";
			this.ribbonMenuButtonAppointmentPatientEdit.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonAppointmentPatientEdit.Click += new System.EventHandler(this.ribbonMenuButtonAppointmentPatientEdit_Click);
			// 
			// pictureBoxAppointment
			// 
			this.pictureBoxAppointment.Image = global::needle.Properties.Resources.alarm;
			resources.ApplyResources(this.pictureBoxAppointment, "pictureBoxAppointment");
			this.pictureBoxAppointment.Name = "pictureBoxAppointment";
			this.pictureBoxAppointment.TabStop = false;
			this.pictureBoxAppointment.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPictureBoxAppointment_MouseClick);
			// 
			// checkBoxReceive
			// 
			this.checkBoxReceive.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxReceive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxReceive.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxReceive.ButtonColor = System.Drawing.Color.Transparent;
			this.checkBoxReceive.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.checkBoxReceive.Checked = false;
			this.checkBoxReceive.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.checkBoxReceive.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxReceive.EditFocusedColor = System.Drawing.Color.White;
			this.checkBoxReceive.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxReceive.FlashColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.checkBoxReceive, "checkBoxReceive");
			this.checkBoxReceive.Name = "checkBoxReceive";
			this.checkBoxReceive.ParentStyle = false;
			this.checkBoxReceive.ReadOnly = false;
			this.checkBoxReceive.Style = this.styleGuideNeedle;
			this.checkBoxReceive.TextColor = System.Drawing.Color.Black;
			this.checkBoxReceive.CheckedChanged += new System.EventHandler(this.checkBoxReceive_CheckedChanged);
			// 
			// checkBoxInvoice
			// 
			this.checkBoxInvoice.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxInvoice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxInvoice.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxInvoice.ButtonColor = System.Drawing.Color.Transparent;
			this.checkBoxInvoice.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.checkBoxInvoice.Checked = false;
			this.checkBoxInvoice.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.checkBoxInvoice.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxInvoice.EditFocusedColor = System.Drawing.Color.White;
			this.checkBoxInvoice.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxInvoice.FlashColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.checkBoxInvoice, "checkBoxInvoice");
			this.checkBoxInvoice.Name = "checkBoxInvoice";
			this.checkBoxInvoice.ParentStyle = false;
			this.checkBoxInvoice.ReadOnly = false;
			this.checkBoxInvoice.Style = this.styleGuideNeedle;
			this.checkBoxInvoice.TextColor = System.Drawing.Color.Black;
			this.checkBoxInvoice.CheckedChanged += new System.EventHandler(this.checkBoxInvoice_CheckedChanged);
			// 
			// labelCode
			// 
			resources.ApplyResources(this.labelCode, "labelCode");
			this.labelCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelCode.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelCode.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			this.labelCode.LabelColor = System.Drawing.Color.Transparent;
			this.labelCode.Name = "labelCode";
			this.labelCode.ParentStyle = false;
			this.labelCode.Style = this.styleGuideNeedle;
			this.labelCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.labelCode.TextColor = System.Drawing.Color.Black;
			// 
			// labelCita
			// 
			this.labelCita.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelCita.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelCita.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			resources.ApplyResources(this.labelCita, "labelCita");
			this.labelCita.LabelColor = System.Drawing.Color.Transparent;
			this.labelCita.Name = "labelCita";
			this.labelCita.ParentStyle = false;
			this.labelCita.Style = this.styleGuideNeedle;
			this.labelCita.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.labelCita.TextColor = System.Drawing.Color.Black;
			// 
			// ribbonPanelAppointmentText
			// 
			resources.ApplyResources(this.ribbonPanelAppointmentText, "ribbonPanelAppointmentText");
			this.ribbonPanelAppointmentText.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelAppointmentText.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelAppointmentText.Caption = "";
			this.ribbonPanelAppointmentText.Name = "ribbonPanelAppointmentText";
			this.ribbonPanelAppointmentText.Opacity = 255;
			this.ribbonPanelAppointmentText.Speed = 1;
			// 
			// linkTextBoxCODE
			// 
			resources.ApplyResources(this.linkTextBoxCODE, "linkTextBoxCODE");
			this.linkTextBoxCODE.LinkType = needle.UI.Controls.TextBox.LinkTypes.Telephone;
			this.linkTextBoxCODE.Name = "linkTextBoxCODE";
			this.linkTextBoxCODE.ClickLinker += new needle.UI.Controls.TextBox.LinkTextBox.LinkerIconHandler(this.linkTextBoxCODE_ClickLinker);
			// 
			// linkTextBoxName
			// 
			resources.ApplyResources(this.linkTextBoxName, "linkTextBoxName");
			this.linkTextBoxName.LinkType = needle.UI.Controls.TextBox.LinkTypes.Telephone;
			this.linkTextBoxName.Name = "linkTextBoxName";
			this.linkTextBoxName.TextChanged += new System.EventHandler(this.linkTextBoxName_TextChanged);
			this.linkTextBoxName.ClickLinker += new needle.UI.Controls.TextBox.LinkTextBox.LinkerIconHandler(this.linkTextBoxName_ClickLinker);
			// 
			// tabPanelPatient
			// 
			this.tabPanelPatient.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelPatient.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelPatient.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelPatient.Caption = "";
			this.tabPanelPatient.Controls.Add(this.tabPanelFieldsPatient);
			this.tabPanelPatient.Controls.Add(this.datePickerBorn);
			this.tabPanelPatient.Controls.Add(this.labelNif);
			this.tabPanelPatient.Controls.Add(this.textBoxCODE);
			this.tabPanelPatient.Controls.Add(this.textBoxName);
			this.tabPanelPatient.Controls.Add(this.ribbonPanelPatientText);
			this.tabPanelPatient.Controls.Add(this.textBoxWork);
			this.tabPanelPatient.Controls.Add(this.labelName);
			this.tabPanelPatient.Controls.Add(this.textBoxPhone);
			this.tabPanelPatient.Controls.Add(this.textBoxDireccion);
			this.tabPanelPatient.Controls.Add(this.labelWork);
			this.tabPanelPatient.Controls.Add(this.labelDireccion);
			this.tabPanelPatient.Controls.Add(this.labelBorn);
			this.tabPanelPatient.Controls.Add(this.labelPhone);
			resources.ApplyResources(this.tabPanelPatient, "tabPanelPatient");
			this.tabPanelPatient.Name = "tabPanelPatient";
			this.tabPanelPatient.Opacity = 255;
			this.tabPanelPatient.Speed = 1;
			// 
			// tabPanelFieldsPatient
			// 
			this.tabPanelFieldsPatient.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsPatient.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsPatient.Caption = "";
			this.tabPanelFieldsPatient.Controls.Add(this.ribbonMenuButtonPatientText);
			this.tabPanelFieldsPatient.Controls.Add(this.ribbonMenuButtonPatientSave);
			this.tabPanelFieldsPatient.Controls.Add(this.ribbonMenuButtonPatientAppointmentsEdit);
			this.tabPanelFieldsPatient.Controls.Add(this.pictureBoxPatient);
			resources.ApplyResources(this.tabPanelFieldsPatient, "tabPanelFieldsPatient");
			this.tabPanelFieldsPatient.Name = "tabPanelFieldsPatient";
			this.tabPanelFieldsPatient.Opacity = 255;
			this.tabPanelFieldsPatient.Speed = 1;
			// 
			// ribbonMenuButtonPatientText
			// 
			resources.ApplyResources(this.ribbonMenuButtonPatientText, "ribbonMenuButtonPatientText");
			this.ribbonMenuButtonPatientText.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonPatientText.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientText.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonPatientText.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientText.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientText.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientText.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientText.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientText.FadingSpeed = 35;
			this.ribbonMenuButtonPatientText.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonPatientText.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonPatientText.ImageList = this.imageListAction;
			this.ribbonMenuButtonPatientText.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuButtonPatientText.ImageOffset = 0;
			this.ribbonMenuButtonPatientText.IsPressed = false;
			this.ribbonMenuButtonPatientText.KeepPress = false;
			this.ribbonMenuButtonPatientText.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientText.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientText.Name = "ribbonMenuButtonPatientText";
			this.ribbonMenuButtonPatientText.Radius = 6;
			this.ribbonMenuButtonPatientText.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonPatientText.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonPatientText.SplitDistance = 0;
			this.ribbonMenuButtonPatientText.Title = "";
			this.ribbonMenuButtonPatientText.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonPatientText.Click += new System.EventHandler(this.ribbonMenuButtonPatientText_Click);
			// 
			// ribbonMenuButtonPatientSave
			// 
			this.ribbonMenuButtonPatientSave.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonPatientSave.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSave.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonPatientSave.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientSave.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientSave.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientSave.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientSave.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientSave.FadingSpeed = 35;
			this.ribbonMenuButtonPatientSave.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.ribbonMenuButtonPatientSave, "ribbonMenuButtonPatientSave");
			this.ribbonMenuButtonPatientSave.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonPatientSave.ImageList = this.imageListAction;
			this.ribbonMenuButtonPatientSave.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuButtonPatientSave.ImageOffset = 0;
			this.ribbonMenuButtonPatientSave.IsPressed = false;
			this.ribbonMenuButtonPatientSave.KeepPress = false;
			this.ribbonMenuButtonPatientSave.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientSave.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientSave.Name = "ribbonMenuButtonPatientSave";
			this.ribbonMenuButtonPatientSave.Radius = 6;
			this.ribbonMenuButtonPatientSave.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonPatientSave.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonPatientSave.SplitDistance = 0;
			this.ribbonMenuButtonPatientSave.Title = "";
			this.ribbonMenuButtonPatientSave.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonPatientSave.Click += new System.EventHandler(this.ribbonMenuButtonPatientSave_Click);
			// 
			// ribbonMenuButtonPatientAppointmentsEdit
			// 
			resources.ApplyResources(this.ribbonMenuButtonPatientAppointmentsEdit, "ribbonMenuButtonPatientAppointmentsEdit");
			this.ribbonMenuButtonPatientAppointmentsEdit.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonPatientAppointmentsEdit.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientAppointmentsEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonPatientAppointmentsEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientAppointmentsEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientAppointmentsEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientAppointmentsEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientAppointmentsEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientAppointmentsEdit.FadingSpeed = 35;
			this.ribbonMenuButtonPatientAppointmentsEdit.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonPatientAppointmentsEdit.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonPatientAppointmentsEdit.ImageList = this.imageListAction;
			this.ribbonMenuButtonPatientAppointmentsEdit.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuButtonPatientAppointmentsEdit.ImageOffset = 0;
			this.ribbonMenuButtonPatientAppointmentsEdit.IsPressed = false;
			this.ribbonMenuButtonPatientAppointmentsEdit.KeepPress = false;
			this.ribbonMenuButtonPatientAppointmentsEdit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientAppointmentsEdit.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientAppointmentsEdit.Name = "ribbonMenuButtonPatientAppointmentsEdit";
			this.ribbonMenuButtonPatientAppointmentsEdit.Radius = 6;
			this.ribbonMenuButtonPatientAppointmentsEdit.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonPatientAppointmentsEdit.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonPatientAppointmentsEdit.SplitDistance = 0;
			this.ribbonMenuButtonPatientAppointmentsEdit.Title = "";
			this.ribbonMenuButtonPatientAppointmentsEdit.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonPatientAppointmentsEdit.Click += new System.EventHandler(this.ribbonMenuButtonPatientAppointmentsEdit_Click);
			// 
			// pictureBoxPatient
			// 
			this.pictureBoxPatient.Image = global::needle.Properties.Resources.user3;
			resources.ApplyResources(this.pictureBoxPatient, "pictureBoxPatient");
			this.pictureBoxPatient.Name = "pictureBoxPatient";
			this.pictureBoxPatient.TabStop = false;
			this.pictureBoxPatient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPictureBoxPatient_MouseClick);
			// 
			// datePickerBorn
			// 
			this.datePickerBorn.AcceptsPlussKey = true;
			this.datePickerBorn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerBorn.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerBorn.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerBorn.ButtonBorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerBorn.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.datePickerBorn.ButtonHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.datePickerBorn.ButtonPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerBorn.CalendarBackColor = System.Drawing.Color.LightBlue;
			this.datePickerBorn.CalendarForeColor = System.Drawing.Color.Lavender;
			this.datePickerBorn.CalendarTitleBackColor = System.Drawing.Color.Transparent;
			this.datePickerBorn.CalendarTitleForeColor = System.Drawing.Color.SlateGray;
			this.datePickerBorn.CalendarTrailingForeColor = System.Drawing.Color.Lavender;
			this.datePickerBorn.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.datePickerBorn.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerBorn.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.datePickerBorn.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.datePickerBorn.EditFocusedColor = System.Drawing.Color.White;
			this.datePickerBorn.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			resources.ApplyResources(this.datePickerBorn, "datePickerBorn");
			this.datePickerBorn.FlashColor = System.Drawing.Color.SlateGray;
			this.datePickerBorn.HideSelection = true;
			this.datePickerBorn.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.Date;
			this.datePickerBorn.MaxLength = 32767;
			this.datePickerBorn.Name = "datePickerBorn";
			this.datePickerBorn.NegativeNumberColor = System.Drawing.Color.Black;
			this.datePickerBorn.ParentStyle = false;
			this.datePickerBorn.PasswordChar = '\0';
			this.datePickerBorn.ReadOnly = false;
			this.datePickerBorn.RegularExpression = "";
			this.datePickerBorn.Required = false;
			this.datePickerBorn.ShowErrorProvider = true;
			this.datePickerBorn.Style = this.styleGuideNeedle;
			this.datePickerBorn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.datePickerBorn.TextColor = System.Drawing.Color.SlateGray;
			this.datePickerBorn.Value = new System.DateTime(2007, 7, 10, 0, 0, 0, 0);
			this.datePickerBorn.Validated += new System.EventHandler(this.datePickerBorn_Validated);
			// 
			// labelNif
			// 
			resources.ApplyResources(this.labelNif, "labelNif");
			this.labelNif.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelNif.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelNif.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			this.labelNif.LabelColor = System.Drawing.Color.Transparent;
			this.labelNif.Name = "labelNif";
			this.labelNif.ParentStyle = false;
			this.labelNif.Style = this.styleGuideNeedle;
			this.labelNif.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.labelNif.TextColor = System.Drawing.Color.Black;
			// 
			// textBoxCODE
			// 
			this.textBoxCODE.AcceptsReturn = true;
			this.textBoxCODE.AcceptsTab = false;
			resources.ApplyResources(this.textBoxCODE, "textBoxCODE");
			this.textBoxCODE.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.textBoxCODE.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxCODE.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxCODE.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxCODE.DecimalPlaces = 2;
			this.textBoxCODE.DecMaxValue = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.textBoxCODE.DecMinValue = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.textBoxCODE.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.textBoxCODE.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxCODE.EditFocusedColor = System.Drawing.Color.White;
			this.textBoxCODE.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxCODE.FlashColor = System.Drawing.Color.SlateGray;
			this.textBoxCODE.HideSelection = true;
			this.textBoxCODE.Lines = new string[0];
			this.textBoxCODE.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.None;
			this.textBoxCODE.MaxLength = 32767;
			this.textBoxCODE.Multiline = false;
			this.textBoxCODE.Name = "textBoxCODE";
			this.textBoxCODE.NegativeNumberColor = System.Drawing.Color.Black;
			this.textBoxCODE.NotAcceptsChars = "";
			this.textBoxCODE.ParentStyle = false;
			this.textBoxCODE.PasswordChar = '\0';
			this.textBoxCODE.ReadOnly = false;
			this.textBoxCODE.RegularExpression = "";
			this.textBoxCODE.Required = false;
			this.textBoxCODE.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.textBoxCODE.ShowErrorProvider = true;
			this.textBoxCODE.Style = this.styleGuideNeedle;
			this.textBoxCODE.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxCODE.TextColor = System.Drawing.Color.Black;
			this.textBoxCODE.WordWrap = true;
			this.textBoxCODE.Validated += new System.EventHandler(this.textBoxCODE_TextChanged);
			// 
			// textBoxName
			// 
			this.textBoxName.AcceptsReturn = true;
			this.textBoxName.AcceptsTab = false;
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.textBoxName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxName.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxName.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxName.DecimalPlaces = 2;
			this.textBoxName.DecMaxValue = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.textBoxName.DecMinValue = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.textBoxName.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.textBoxName.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxName.EditFocusedColor = System.Drawing.Color.White;
			this.textBoxName.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxName.FlashColor = System.Drawing.Color.SlateGray;
			this.textBoxName.HideSelection = true;
			this.textBoxName.Lines = new string[0];
			this.textBoxName.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.None;
			this.textBoxName.MaxLength = 32767;
			this.textBoxName.Multiline = false;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.NegativeNumberColor = System.Drawing.Color.Black;
			this.textBoxName.NotAcceptsChars = "";
			this.textBoxName.ParentStyle = false;
			this.textBoxName.PasswordChar = '\0';
			this.textBoxName.ReadOnly = false;
			this.textBoxName.RegularExpression = "";
			this.textBoxName.Required = false;
			this.textBoxName.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.textBoxName.ShowErrorProvider = true;
			this.textBoxName.Style = this.styleGuideNeedle;
			this.textBoxName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxName.TextColor = System.Drawing.Color.Black;
			this.textBoxName.WordWrap = true;
			this.textBoxName.Validated += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// ribbonPanelPatientText
			// 
			resources.ApplyResources(this.ribbonPanelPatientText, "ribbonPanelPatientText");
			this.ribbonPanelPatientText.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelPatientText.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelPatientText.Caption = "";
			this.ribbonPanelPatientText.Controls.Add(this.dataGridViewAppointmentsPatient);
			this.ribbonPanelPatientText.Name = "ribbonPanelPatientText";
			this.ribbonPanelPatientText.Opacity = 255;
			this.ribbonPanelPatientText.Speed = 1;
			// 
			// dataGridViewAppointmentsPatient
			// 
			this.dataGridViewAppointmentsPatient.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridViewAppointmentsPatient.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnAppointmentsPatientQueryID,
            this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject,
            this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate,
            this.dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn,
            this.dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn,
            this.dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn});
			resources.ApplyResources(this.dataGridViewAppointmentsPatient, "dataGridViewAppointmentsPatient");
			this.dataGridViewAppointmentsPatient.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.dataGridViewAppointmentsPatient.Name = "dataGridViewAppointmentsPatient";
			// 
			// dataGridViewTextBoxColumnAppointmentsPatientQueryID
			// 
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.dataGridViewTextBoxColumnAppointmentsPatientQueryID, "dataGridViewTextBoxColumnAppointmentsPatientQueryID");
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryID.Name = "dataGridViewTextBoxColumnAppointmentsPatientQueryID";
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumnAppointmentsPatientQuerySubject
			// 
			this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject.DataPropertyName = "String";
			resources.ApplyResources(this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject, "dataGridViewTextBoxColumnAppointmentsPatientQuerySubject");
			this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject.Name = "dataGridViewTextBoxColumnAppointmentsPatientQuerySubject";
			this.dataGridViewTextBoxColumnAppointmentsPatientQuerySubject.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumnAppointmentsPatientQueryDate
			// 
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate.DataPropertyName = "Date";
			dataGridViewCellStyleAppointmentsPatientQueryDate.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyleAppointmentsPatientQueryDate.Format = "g";
			dataGridViewCellStyleAppointmentsPatientQueryDate.NullValue = null;
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate.DefaultCellStyle = dataGridViewCellStyleAppointmentsPatientQueryDate;
			resources.ApplyResources(this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate, "dataGridViewTextBoxColumnAppointmentsPatientQueryDate");
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate.Name = "dataGridViewTextBoxColumnAppointmentsPatientQueryDate";
			this.dataGridViewTextBoxColumnAppointmentsPatientQueryDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn
			// 
			this.dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn, "dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn");
			this.dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn.Name = "dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn";
			this.dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn
			// 
			this.dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn, "dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn");
			this.dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn.Name = "dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn";
			this.dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn
			// 
			this.dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn, "dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn");
			this.dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn.Name = "dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn";
			this.dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// textBoxWork
			// 
			this.textBoxWork.AcceptsReturn = true;
			this.textBoxWork.AcceptsTab = false;
			resources.ApplyResources(this.textBoxWork, "textBoxWork");
			this.textBoxWork.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.textBoxWork.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxWork.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxWork.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxWork.DecimalPlaces = 2;
			this.textBoxWork.DecMaxValue = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.textBoxWork.DecMinValue = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.textBoxWork.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.textBoxWork.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxWork.EditFocusedColor = System.Drawing.Color.White;
			this.textBoxWork.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxWork.FlashColor = System.Drawing.Color.SlateGray;
			this.textBoxWork.HideSelection = true;
			this.textBoxWork.Lines = new string[0];
			this.textBoxWork.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.None;
			this.textBoxWork.MaxLength = 32767;
			this.textBoxWork.Multiline = false;
			this.textBoxWork.Name = "textBoxWork";
			this.textBoxWork.NegativeNumberColor = System.Drawing.Color.Black;
			this.textBoxWork.NotAcceptsChars = "";
			this.textBoxWork.ParentStyle = false;
			this.textBoxWork.PasswordChar = '\0';
			this.textBoxWork.ReadOnly = false;
			this.textBoxWork.RegularExpression = "";
			this.textBoxWork.Required = false;
			this.textBoxWork.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.textBoxWork.ShowErrorProvider = true;
			this.textBoxWork.Style = this.styleGuideNeedle;
			this.textBoxWork.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxWork.TextColor = System.Drawing.Color.Black;
			this.textBoxWork.WordWrap = true;
			this.textBoxWork.Validated += new System.EventHandler(this.textBoxWork_TextChanged);
			// 
			// labelName
			// 
			this.labelName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelName.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelName.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.LabelColor = System.Drawing.Color.Transparent;
			this.labelName.Name = "labelName";
			this.labelName.ParentStyle = false;
			this.labelName.Style = this.styleGuideNeedle;
			this.labelName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.labelName.TextColor = System.Drawing.Color.Black;
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.AcceptsReturn = true;
			this.textBoxPhone.AcceptsTab = false;
			resources.ApplyResources(this.textBoxPhone, "textBoxPhone");
			this.textBoxPhone.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.textBoxPhone.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxPhone.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxPhone.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxPhone.DecimalPlaces = 2;
			this.textBoxPhone.DecMaxValue = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.textBoxPhone.DecMinValue = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.textBoxPhone.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.textBoxPhone.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxPhone.EditFocusedColor = System.Drawing.Color.White;
			this.textBoxPhone.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxPhone.FlashColor = System.Drawing.Color.SlateGray;
			this.textBoxPhone.HideSelection = true;
			this.textBoxPhone.Lines = new string[0];
			this.textBoxPhone.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.None;
			this.textBoxPhone.MaxLength = 32767;
			this.textBoxPhone.Multiline = false;
			this.textBoxPhone.Name = "textBoxPhone";
			this.textBoxPhone.NegativeNumberColor = System.Drawing.Color.Black;
			this.textBoxPhone.NotAcceptsChars = "";
			this.textBoxPhone.ParentStyle = false;
			this.textBoxPhone.PasswordChar = '\0';
			this.textBoxPhone.ReadOnly = false;
			this.textBoxPhone.RegularExpression = "";
			this.textBoxPhone.Required = false;
			this.textBoxPhone.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.textBoxPhone.ShowErrorProvider = true;
			this.textBoxPhone.Style = this.styleGuideNeedle;
			this.textBoxPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxPhone.TextColor = System.Drawing.Color.Black;
			this.textBoxPhone.WordWrap = true;
			this.textBoxPhone.Validated += new System.EventHandler(this.textBoxPhone_TextChanged);
			// 
			// textBoxDireccion
			// 
			this.textBoxDireccion.AcceptsReturn = true;
			this.textBoxDireccion.AcceptsTab = false;
			this.textBoxDireccion.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.textBoxDireccion.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxDireccion.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.textBoxDireccion.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxDireccion.DecimalPlaces = 2;
			this.textBoxDireccion.DecMaxValue = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.textBoxDireccion.DecMinValue = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.textBoxDireccion.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.textBoxDireccion.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.textBoxDireccion.EditFocusedColor = System.Drawing.Color.White;
			this.textBoxDireccion.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			resources.ApplyResources(this.textBoxDireccion, "textBoxDireccion");
			this.textBoxDireccion.FlashColor = System.Drawing.Color.SlateGray;
			this.textBoxDireccion.HideSelection = true;
			this.textBoxDireccion.Lines = new string[0];
			this.textBoxDireccion.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.None;
			this.textBoxDireccion.MaxLength = 32767;
			this.textBoxDireccion.Multiline = false;
			this.textBoxDireccion.Name = "textBoxDireccion";
			this.textBoxDireccion.NegativeNumberColor = System.Drawing.Color.Black;
			this.textBoxDireccion.NotAcceptsChars = "";
			this.textBoxDireccion.ParentStyle = false;
			this.textBoxDireccion.PasswordChar = '\0';
			this.textBoxDireccion.ReadOnly = false;
			this.textBoxDireccion.RegularExpression = "";
			this.textBoxDireccion.Required = false;
			this.textBoxDireccion.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.textBoxDireccion.ShowErrorProvider = true;
			this.textBoxDireccion.Style = this.styleGuideNeedle;
			this.textBoxDireccion.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxDireccion.TextColor = System.Drawing.Color.Black;
			this.textBoxDireccion.WordWrap = true;
			this.textBoxDireccion.Validated += new System.EventHandler(this.textBoxDireccion_TextChanged);
			// 
			// labelWork
			// 
			resources.ApplyResources(this.labelWork, "labelWork");
			this.labelWork.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelWork.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelWork.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			this.labelWork.LabelColor = System.Drawing.Color.Transparent;
			this.labelWork.Name = "labelWork";
			this.labelWork.ParentStyle = false;
			this.labelWork.Style = this.styleGuideNeedle;
			this.labelWork.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.labelWork.TextColor = System.Drawing.Color.Black;
			// 
			// labelDireccion
			// 
			this.labelDireccion.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelDireccion.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelDireccion.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			resources.ApplyResources(this.labelDireccion, "labelDireccion");
			this.labelDireccion.LabelColor = System.Drawing.Color.Transparent;
			this.labelDireccion.Name = "labelDireccion";
			this.labelDireccion.ParentStyle = false;
			this.labelDireccion.Style = this.styleGuideNeedle;
			this.labelDireccion.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.labelDireccion.TextColor = System.Drawing.Color.Black;
			// 
			// labelBorn
			// 
			this.labelBorn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelBorn.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelBorn.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			resources.ApplyResources(this.labelBorn, "labelBorn");
			this.labelBorn.LabelColor = System.Drawing.Color.Transparent;
			this.labelBorn.Name = "labelBorn";
			this.labelBorn.ParentStyle = false;
			this.labelBorn.Style = this.styleGuideNeedle;
			this.labelBorn.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.labelBorn.TextColor = System.Drawing.Color.Black;
			// 
			// labelPhone
			// 
			resources.ApplyResources(this.labelPhone, "labelPhone");
			this.labelPhone.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelPhone.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelPhone.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			this.labelPhone.LabelColor = System.Drawing.Color.Transparent;
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.ParentStyle = false;
			this.labelPhone.Style = this.styleGuideNeedle;
			this.labelPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.labelPhone.TextColor = System.Drawing.Color.Black;
			// 
			// tabPanelAppointments
			// 
			this.tabPanelAppointments.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelAppointments.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelAppointments.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelAppointments.Caption = "";
			this.tabPanelAppointments.Controls.Add(this.ribbonPanelAppointments);
			this.tabPanelAppointments.Controls.Add(this.tabPanelFieldsAppointments);
			resources.ApplyResources(this.tabPanelAppointments, "tabPanelAppointments");
			this.tabPanelAppointments.Name = "tabPanelAppointments";
			this.tabPanelAppointments.Opacity = 255;
			this.tabPanelAppointments.Speed = 1;
			// 
			// ribbonPanelAppointments
			// 
			this.ribbonPanelAppointments.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelAppointments.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelAppointments.Caption = "";
			this.ribbonPanelAppointments.Controls.Add(this.dayCalendarAppointments);
			resources.ApplyResources(this.ribbonPanelAppointments, "ribbonPanelAppointments");
			this.ribbonPanelAppointments.Name = "ribbonPanelAppointments";
			this.ribbonPanelAppointments.Opacity = 255;
			this.ribbonPanelAppointments.Speed = 8;
			// 
			// tabPanelFieldsAppointments
			// 
			this.tabPanelFieldsAppointments.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsAppointments.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsAppointments.Caption = "";
			this.tabPanelFieldsAppointments.Controls.Add(this.ribbonMenuButtonAppointmentsSave);
			this.tabPanelFieldsAppointments.Controls.Add(this.ribbonMenuButtonPatientNew);
			this.tabPanelFieldsAppointments.Controls.Add(this.ribbonMenuButtonPatientEdit);
			this.tabPanelFieldsAppointments.Controls.Add(this.ribbonMenuButtonAppointmentNew);
			this.tabPanelFieldsAppointments.Controls.Add(this.ribbonMenuButtonAppointmentEdit);
			this.tabPanelFieldsAppointments.Controls.Add(this.pictureBoxAppointments);
			resources.ApplyResources(this.tabPanelFieldsAppointments, "tabPanelFieldsAppointments");
			this.tabPanelFieldsAppointments.Name = "tabPanelFieldsAppointments";
			this.tabPanelFieldsAppointments.Opacity = 255;
			this.tabPanelFieldsAppointments.Speed = 1;
			// 
			// ribbonMenuButtonAppointmentsSave
			// 
			this.ribbonMenuButtonAppointmentsSave.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonAppointmentsSave.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonAppointmentsSave.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonAppointmentsSave.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentsSave.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentsSave.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentsSave.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentsSave.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentsSave.FadingSpeed = 35;
			this.ribbonMenuButtonAppointmentsSave.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.ribbonMenuButtonAppointmentsSave, "ribbonMenuButtonAppointmentsSave");
			this.ribbonMenuButtonAppointmentsSave.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonAppointmentsSave.ImageList = this.imageListAction;
			this.ribbonMenuButtonAppointmentsSave.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Bottom;
			this.ribbonMenuButtonAppointmentsSave.ImageOffset = 0;
			this.ribbonMenuButtonAppointmentsSave.IsPressed = false;
			this.ribbonMenuButtonAppointmentsSave.KeepPress = false;
			this.ribbonMenuButtonAppointmentsSave.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentsSave.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentsSave.Name = "ribbonMenuButtonAppointmentsSave";
			this.ribbonMenuButtonAppointmentsSave.Radius = 6;
			this.ribbonMenuButtonAppointmentsSave.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonAppointmentsSave.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonAppointmentsSave.SplitDistance = 0;
			this.ribbonMenuButtonAppointmentsSave.Title = "";
			this.ribbonMenuButtonAppointmentsSave.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonAppointmentsSave.Click += new System.EventHandler(this.OnRibbonMenuButtonAppointmentsSave_Click);
			// 
			// ribbonMenuButtonPatientNew
			// 
			resources.ApplyResources(this.ribbonMenuButtonPatientNew, "ribbonMenuButtonPatientNew");
			this.ribbonMenuButtonPatientNew.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonPatientNew.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientNew.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonPatientNew.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientNew.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientNew.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientNew.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientNew.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientNew.FadingSpeed = 35;
			this.ribbonMenuButtonPatientNew.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonPatientNew.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonPatientNew.ImageList = this.imageListAction;
			this.ribbonMenuButtonPatientNew.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Bottom;
			this.ribbonMenuButtonPatientNew.ImageOffset = 0;
			this.ribbonMenuButtonPatientNew.IsPressed = false;
			this.ribbonMenuButtonPatientNew.KeepPress = false;
			this.ribbonMenuButtonPatientNew.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientNew.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientNew.Name = "ribbonMenuButtonPatientNew";
			this.ribbonMenuButtonPatientNew.Radius = 6;
			this.ribbonMenuButtonPatientNew.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonPatientNew.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonPatientNew.SplitDistance = 0;
			this.ribbonMenuButtonPatientNew.Title = "";
			this.ribbonMenuButtonPatientNew.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonPatientNew.Click += new System.EventHandler(this.OnRibbonMenuButtonPatientNew_Click);
			// 
			// ribbonMenuButtonPatientEdit
			// 
			resources.ApplyResources(this.ribbonMenuButtonPatientEdit, "ribbonMenuButtonPatientEdit");
			this.ribbonMenuButtonPatientEdit.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonPatientEdit.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonPatientEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonPatientEdit.FadingSpeed = 35;
			this.ribbonMenuButtonPatientEdit.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonPatientEdit.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonPatientEdit.ImageList = this.imageListAction;
			this.ribbonMenuButtonPatientEdit.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Bottom;
			this.ribbonMenuButtonPatientEdit.ImageOffset = 0;
			this.ribbonMenuButtonPatientEdit.IsPressed = false;
			this.ribbonMenuButtonPatientEdit.KeepPress = false;
			this.ribbonMenuButtonPatientEdit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientEdit.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientEdit.Name = "ribbonMenuButtonPatientEdit";
			this.ribbonMenuButtonPatientEdit.Radius = 6;
			this.ribbonMenuButtonPatientEdit.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonPatientEdit.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonPatientEdit.SplitDistance = 0;
			this.ribbonMenuButtonPatientEdit.Title = "";
			this.ribbonMenuButtonPatientEdit.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonPatientEdit.Click += new System.EventHandler(this.OnRibbonMenuButtonPatientEdit_Click);
			// 
			// ribbonMenuButtonAppointmentNew
			// 
			resources.ApplyResources(this.ribbonMenuButtonAppointmentNew, "ribbonMenuButtonAppointmentNew");
			this.ribbonMenuButtonAppointmentNew.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonAppointmentNew.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonAppointmentNew.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonAppointmentNew.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentNew.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentNew.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentNew.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentNew.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentNew.FadingSpeed = 35;
			this.ribbonMenuButtonAppointmentNew.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonAppointmentNew.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonAppointmentNew.ImageList = this.imageListAction;
			this.ribbonMenuButtonAppointmentNew.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Bottom;
			this.ribbonMenuButtonAppointmentNew.ImageOffset = 0;
			this.ribbonMenuButtonAppointmentNew.IsPressed = false;
			this.ribbonMenuButtonAppointmentNew.KeepPress = false;
			this.ribbonMenuButtonAppointmentNew.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentNew.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentNew.Name = "ribbonMenuButtonAppointmentNew";
			this.ribbonMenuButtonAppointmentNew.Radius = 6;
			this.ribbonMenuButtonAppointmentNew.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonAppointmentNew.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonAppointmentNew.SplitDistance = 0;
			this.ribbonMenuButtonAppointmentNew.Title = "";
			this.ribbonMenuButtonAppointmentNew.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonAppointmentNew.Click += new System.EventHandler(this.OnRibbonMenuButtonAppointmentNew_Click);
			// 
			// ribbonMenuButtonAppointmentEdit
			// 
			resources.ApplyResources(this.ribbonMenuButtonAppointmentEdit, "ribbonMenuButtonAppointmentEdit");
			this.ribbonMenuButtonAppointmentEdit.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonAppointmentEdit.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonAppointmentEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.ribbonMenuButtonAppointmentEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonMenuButtonAppointmentEdit.FadingSpeed = 35;
			this.ribbonMenuButtonAppointmentEdit.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonAppointmentEdit.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonAppointmentEdit.ImageList = this.imageListAction;
			this.ribbonMenuButtonAppointmentEdit.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Bottom;
			this.ribbonMenuButtonAppointmentEdit.ImageOffset = 0;
			this.ribbonMenuButtonAppointmentEdit.IsPressed = false;
			this.ribbonMenuButtonAppointmentEdit.KeepPress = false;
			this.ribbonMenuButtonAppointmentEdit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentEdit.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonAppointmentEdit.Name = "ribbonMenuButtonAppointmentEdit";
			this.ribbonMenuButtonAppointmentEdit.Radius = 6;
			this.ribbonMenuButtonAppointmentEdit.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.None;
			this.ribbonMenuButtonAppointmentEdit.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonAppointmentEdit.SplitDistance = 0;
			this.ribbonMenuButtonAppointmentEdit.Title = "";
			this.ribbonMenuButtonAppointmentEdit.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonAppointmentEdit.Click += new System.EventHandler(this.OnRibbonMenuButtonAppointmentEdit_Click);
			// 
			// pictureBoxAppointments
			// 
			this.pictureBoxAppointments.Image = global::needle.Properties.Resources.alarm;
			resources.ApplyResources(this.pictureBoxAppointments, "pictureBoxAppointments");
			this.pictureBoxAppointments.Name = "pictureBoxAppointments";
			this.pictureBoxAppointments.TabStop = false;
			this.pictureBoxAppointments.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPictureBoxAppointments_MouseClick);
			// 
			// tabPanelPatientsQuery
			// 
			this.tabPanelPatientsQuery.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelPatientsQuery.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelPatientsQuery.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelPatientsQuery.Caption = "";
			this.tabPanelPatientsQuery.Controls.Add(this.ribbonPanelPatients);
			this.tabPanelPatientsQuery.Controls.Add(this.tabPanelFieldsPatients);
			resources.ApplyResources(this.tabPanelPatientsQuery, "tabPanelPatientsQuery");
			this.tabPanelPatientsQuery.Name = "tabPanelPatientsQuery";
			this.tabPanelPatientsQuery.Opacity = 255;
			this.tabPanelPatientsQuery.Speed = 1;
			// 
			// ribbonPanelPatients
			// 
			this.ribbonPanelPatients.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelPatients.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelPatients.Caption = "";
			this.ribbonPanelPatients.Controls.Add(this.dataGridViewPatients);
			resources.ApplyResources(this.ribbonPanelPatients, "ribbonPanelPatients");
			this.ribbonPanelPatients.Name = "ribbonPanelPatients";
			this.ribbonPanelPatients.Opacity = 255;
			this.ribbonPanelPatients.Speed = 8;
			// 
			// dataGridViewPatients
			// 
			this.dataGridViewPatients.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridViewPatients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PatientIDColumn,
            this.PatientNameColumn,
            this.PatientPhoneColumn});
			resources.ApplyResources(this.dataGridViewPatients, "dataGridViewPatients");
			this.dataGridViewPatients.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.dataGridViewPatients.Name = "dataGridViewPatients";
			// 
			// PatientIDColumn
			// 
			this.PatientIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.PatientIDColumn, "PatientIDColumn");
			this.PatientIDColumn.Name = "PatientIDColumn";
			this.PatientIDColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// PatientNameColumn
			// 
			this.PatientNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.PatientNameColumn, "PatientNameColumn");
			this.PatientNameColumn.Name = "PatientNameColumn";
			this.PatientNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// PatientPhoneColumn
			// 
			this.PatientPhoneColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			dataGridViewCellStylePatientsPhone.NullValue = null;
			this.PatientPhoneColumn.DefaultCellStyle = dataGridViewCellStylePatientsPhone;
			resources.ApplyResources(this.PatientPhoneColumn, "PatientPhoneColumn");
			this.PatientPhoneColumn.Name = "PatientPhoneColumn";
			this.PatientPhoneColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// tabPanelFieldsPatients
			// 
			this.tabPanelFieldsPatients.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsPatients.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsPatients.Caption = "";
			this.tabPanelFieldsPatients.Controls.Add(this.promptedTextBoxPatientsCODE);
			this.tabPanelFieldsPatients.Controls.Add(this.promptedTextBoxPatientsSearch);
			this.tabPanelFieldsPatients.Controls.Add(this.ribbonMenuButtonPatientSearch);
			this.tabPanelFieldsPatients.Controls.Add(this.numericUpDownPageCountPatients);
			this.tabPanelFieldsPatients.Controls.Add(this.numericUpDownPagePatients);
			this.tabPanelFieldsPatients.Controls.Add(this.labelPatientsPage);
			this.tabPanelFieldsPatients.Controls.Add(this.numericUpDownPageSizePatients);
			resources.ApplyResources(this.tabPanelFieldsPatients, "tabPanelFieldsPatients");
			this.tabPanelFieldsPatients.Name = "tabPanelFieldsPatients";
			this.tabPanelFieldsPatients.Opacity = 255;
			this.tabPanelFieldsPatients.Speed = 1;
			// 
			// promptedTextBoxPatientsCODE
			// 
			this.promptedTextBoxPatientsCODE.FocusSelect = true;
			resources.ApplyResources(this.promptedTextBoxPatientsCODE, "promptedTextBoxPatientsCODE");
			this.promptedTextBoxPatientsCODE.Name = "promptedTextBoxPatientsCODE";
			this.promptedTextBoxPatientsCODE.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.promptedTextBoxPatientsCODE.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.promptedTextBoxPatientsCODE.PromptText = "Busqueda..";
			// 
			// promptedTextBoxPatientsSearch
			// 
			resources.ApplyResources(this.promptedTextBoxPatientsSearch, "promptedTextBoxPatientsSearch");
			this.promptedTextBoxPatientsSearch.FocusSelect = true;
			this.promptedTextBoxPatientsSearch.Name = "promptedTextBoxPatientsSearch";
			this.promptedTextBoxPatientsSearch.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.promptedTextBoxPatientsSearch.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.promptedTextBoxPatientsSearch.PromptText = "Busqueda..";
			// 
			// ribbonMenuButtonPatientSearch
			// 
			resources.ApplyResources(this.ribbonMenuButtonPatientSearch, "ribbonMenuButtonPatientSearch");
			this.ribbonMenuButtonPatientSearch.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuButtonPatientSearch.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.ColorBase = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.ColorBaseStroke = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.ColorOn = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.ColorOnStroke = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.ColorPress = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.ColorPressStroke = System.Drawing.Color.Transparent;
			this.ribbonMenuButtonPatientSearch.FadingSpeed = 35;
			this.ribbonMenuButtonPatientSearch.FlatAppearance.BorderSize = 0;
			this.ribbonMenuButtonPatientSearch.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuButtonPatientSearch.ImageList = this.imageListAction;
			this.ribbonMenuButtonPatientSearch.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuButtonPatientSearch.ImageOffset = 0;
			this.ribbonMenuButtonPatientSearch.IsPressed = false;
			this.ribbonMenuButtonPatientSearch.KeepPress = false;
			this.ribbonMenuButtonPatientSearch.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientSearch.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuButtonPatientSearch.Name = "ribbonMenuButtonPatientSearch";
			this.ribbonMenuButtonPatientSearch.Radius = 6;
			this.ribbonMenuButtonPatientSearch.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.Both;
			this.ribbonMenuButtonPatientSearch.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuButtonPatientSearch.SplitDistance = 0;
			this.ribbonMenuButtonPatientSearch.Title = "";
			this.ribbonMenuButtonPatientSearch.UseVisualStyleBackColor = true;
			this.ribbonMenuButtonPatientSearch.Click += new System.EventHandler(this.OnRibbonMenuButtonPatientSearch_Click);
			// 
			// numericUpDownPageCountPatients
			// 
			resources.ApplyResources(this.numericUpDownPageCountPatients, "numericUpDownPageCountPatients");
			this.numericUpDownPageCountPatients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDownPageCountPatients.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numericUpDownPageCountPatients.Name = "numericUpDownPageCountPatients";
			this.numericUpDownPageCountPatients.ValueChanged += new System.EventHandler(this.pageCountPatients_ValueChanged);
			// 
			// numericUpDownPagePatients
			// 
			resources.ApplyResources(this.numericUpDownPagePatients, "numericUpDownPagePatients");
			this.numericUpDownPagePatients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDownPagePatients.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numericUpDownPagePatients.Name = "numericUpDownPagePatients";
			this.numericUpDownPagePatients.ValueChanged += new System.EventHandler(this.pagePatients_ValueChanged);
			// 
			// labelPatientsPage
			// 
			resources.ApplyResources(this.labelPatientsPage, "labelPatientsPage");
			this.labelPatientsPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelPatientsPage.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelPatientsPage.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			this.labelPatientsPage.LabelColor = System.Drawing.Color.Transparent;
			this.labelPatientsPage.Name = "labelPatientsPage";
			this.labelPatientsPage.ParentStyle = false;
			this.labelPatientsPage.Style = this.styleGuideNeedle;
			this.labelPatientsPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.labelPatientsPage.TextColor = System.Drawing.Color.Black;
			// 
			// numericUpDownPageSizePatients
			// 
			resources.ApplyResources(this.numericUpDownPageSizePatients, "numericUpDownPageSizePatients");
			this.numericUpDownPageSizePatients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDownPageSizePatients.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numericUpDownPageSizePatients.Name = "numericUpDownPageSizePatients";
			this.numericUpDownPageSizePatients.ValueChanged += new System.EventHandler(this.pageSizePatients_ValueChanged);
			// 
			// tabPanelAppointmentsQuery
			// 
			this.tabPanelAppointmentsQuery.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelAppointmentsQuery.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelAppointmentsQuery.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelAppointmentsQuery.Caption = "";
			this.tabPanelAppointmentsQuery.Controls.Add(this.ribbonPanelAppointmentsQuery);
			this.tabPanelAppointmentsQuery.Controls.Add(this.tabPanelFieldsQuery);
			resources.ApplyResources(this.tabPanelAppointmentsQuery, "tabPanelAppointmentsQuery");
			this.tabPanelAppointmentsQuery.Name = "tabPanelAppointmentsQuery";
			this.tabPanelAppointmentsQuery.Opacity = 255;
			this.tabPanelAppointmentsQuery.Speed = 1;
			// 
			// ribbonPanelAppointmentsQuery
			// 
			this.ribbonPanelAppointmentsQuery.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelAppointmentsQuery.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelAppointmentsQuery.Caption = "";
			this.ribbonPanelAppointmentsQuery.Controls.Add(this.dataGridViewAppointments);
			resources.ApplyResources(this.ribbonPanelAppointmentsQuery, "ribbonPanelAppointmentsQuery");
			this.ribbonPanelAppointmentsQuery.Name = "ribbonPanelAppointmentsQuery";
			this.ribbonPanelAppointmentsQuery.Opacity = 255;
			this.ribbonPanelAppointmentsQuery.Speed = 8;
			// 
			// dataGridViewAppointments
			// 
			this.dataGridViewAppointments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridViewAppointments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AppointmentIDColumn,
            this.AppointmentImageColumn,
            this.AppointmentSubjectColumn,
            this.AppointmentPatientColumn,
            this.AppointmentPatientNameColumn,
            this.AppointmentDateColumn,
            this.AppointmentReceiveColumn,
            this.AppointmentInvoiceColumn,
            this.AppointmentLockedColumn});
			resources.ApplyResources(this.dataGridViewAppointments, "dataGridViewAppointments");
			this.dataGridViewAppointments.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.dataGridViewAppointments.Name = "dataGridViewAppointments";
			// 
			// AppointmentIDColumn
			// 
			this.AppointmentIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.AppointmentIDColumn, "AppointmentIDColumn");
			this.AppointmentIDColumn.Name = "AppointmentIDColumn";
			this.AppointmentIDColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AppointmentImageColumn
			// 
			this.AppointmentImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.AppointmentImageColumn, "AppointmentImageColumn");
			this.AppointmentImageColumn.Name = "AppointmentImageColumn";
			this.AppointmentImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// AppointmentSubjectColumn
			// 
			this.AppointmentSubjectColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.AppointmentSubjectColumn, "AppointmentSubjectColumn");
			this.AppointmentSubjectColumn.Name = "AppointmentSubjectColumn";
			this.AppointmentSubjectColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AppointmentPatientColumn
			// 
			this.AppointmentPatientColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.AppointmentPatientColumn, "AppointmentPatientColumn");
			this.AppointmentPatientColumn.Name = "AppointmentPatientColumn";
			this.AppointmentPatientColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// AppointmentPatientNameColumn
			// 
			this.AppointmentPatientNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.AppointmentPatientNameColumn, "AppointmentPatientNameColumn");
			this.AppointmentPatientNameColumn.Name = "AppointmentPatientNameColumn";
			this.AppointmentPatientNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AppointmentDateColumn
			// 
			this.AppointmentDateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			dataGridViewCellStyleAppointmentsDate.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyleAppointmentsDate.Format = "g";
			dataGridViewCellStyleAppointmentsDate.NullValue = null;
			this.AppointmentDateColumn.DefaultCellStyle = dataGridViewCellStyleAppointmentsDate;
			resources.ApplyResources(this.AppointmentDateColumn, "AppointmentDateColumn");
			this.AppointmentDateColumn.Name = "AppointmentDateColumn";
			this.AppointmentDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AppointmentReceiveColumn
			// 
			this.AppointmentReceiveColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.AppointmentReceiveColumn, "AppointmentReceiveColumn");
			this.AppointmentReceiveColumn.Name = "AppointmentReceiveColumn";
			this.AppointmentReceiveColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// AppointmentInvoiceColumn
			// 
			this.AppointmentInvoiceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.AppointmentInvoiceColumn, "AppointmentInvoiceColumn");
			this.AppointmentInvoiceColumn.Name = "AppointmentInvoiceColumn";
			this.AppointmentInvoiceColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// AppointmentLockedColumn
			// 
			this.AppointmentLockedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.AppointmentLockedColumn, "AppointmentLockedColumn");
			this.AppointmentLockedColumn.Name = "AppointmentLockedColumn";
			this.AppointmentLockedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// tabPanelFieldsQuery
			// 
			this.tabPanelFieldsQuery.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsQuery.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsQuery.Caption = "";
			this.tabPanelFieldsQuery.Controls.Add(this.datePickerQueryAppointments);
			this.tabPanelFieldsQuery.Controls.Add(this.checkBoxLockedQuery);
			this.tabPanelFieldsQuery.Controls.Add(this.checkBoxInvoiceQuery);
			this.tabPanelFieldsQuery.Controls.Add(this.checkBoxReceiveQuery);
			this.tabPanelFieldsQuery.Controls.Add(this.promptedTextBoxAppointmentsSearch);
			this.tabPanelFieldsQuery.Controls.Add(this.ribbonMenuAppointmentButtonSearch);
			this.tabPanelFieldsQuery.Controls.Add(this.numericUpDownPageCountAppointments);
			this.tabPanelFieldsQuery.Controls.Add(this.numericUpDownPageAppointments);
			this.tabPanelFieldsQuery.Controls.Add(this.labelPage);
			this.tabPanelFieldsQuery.Controls.Add(this.numericUpDownPageSizeAppointments);
			resources.ApplyResources(this.tabPanelFieldsQuery, "tabPanelFieldsQuery");
			this.tabPanelFieldsQuery.Name = "tabPanelFieldsQuery";
			this.tabPanelFieldsQuery.Opacity = 255;
			this.tabPanelFieldsQuery.Speed = 1;
			// 
			// datePickerQueryAppointments
			// 
			this.datePickerQueryAppointments.AcceptsPlussKey = true;
			this.datePickerQueryAppointments.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerQueryAppointments.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerQueryAppointments.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerQueryAppointments.ButtonBorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerQueryAppointments.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.datePickerQueryAppointments.ButtonHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.datePickerQueryAppointments.ButtonPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.datePickerQueryAppointments.CalendarBackColor = System.Drawing.Color.LightBlue;
			this.datePickerQueryAppointments.CalendarForeColor = System.Drawing.Color.Lavender;
			this.datePickerQueryAppointments.CalendarTitleBackColor = System.Drawing.Color.Transparent;
			this.datePickerQueryAppointments.CalendarTitleForeColor = System.Drawing.Color.SlateGray;
			this.datePickerQueryAppointments.CalendarTrailingForeColor = System.Drawing.Color.Lavender;
			this.datePickerQueryAppointments.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.datePickerQueryAppointments.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerQueryAppointments.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.datePickerQueryAppointments.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.datePickerQueryAppointments.EditFocusedColor = System.Drawing.Color.White;
			this.datePickerQueryAppointments.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			resources.ApplyResources(this.datePickerQueryAppointments, "datePickerQueryAppointments");
			this.datePickerQueryAppointments.FlashColor = System.Drawing.Color.SlateGray;
			this.datePickerQueryAppointments.HideSelection = true;
			this.datePickerQueryAppointments.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.Date;
			this.datePickerQueryAppointments.MaxLength = 32767;
			this.datePickerQueryAppointments.Name = "datePickerQueryAppointments";
			this.datePickerQueryAppointments.NegativeNumberColor = System.Drawing.Color.Black;
			this.datePickerQueryAppointments.ParentStyle = false;
			this.datePickerQueryAppointments.PasswordChar = '\0';
			this.datePickerQueryAppointments.ReadOnly = false;
			this.datePickerQueryAppointments.RegularExpression = "";
			this.datePickerQueryAppointments.Required = false;
			this.datePickerQueryAppointments.ShowErrorProvider = true;
			this.datePickerQueryAppointments.Style = this.styleGuideNeedle;
			this.datePickerQueryAppointments.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.datePickerQueryAppointments.TextColor = System.Drawing.Color.SlateGray;
			this.datePickerQueryAppointments.Value = new System.DateTime(2007, 7, 10, 0, 0, 0, 0);
			// 
			// checkBoxLockedQuery
			// 
			resources.ApplyResources(this.checkBoxLockedQuery, "checkBoxLockedQuery");
			this.checkBoxLockedQuery.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxLockedQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxLockedQuery.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxLockedQuery.ButtonColor = System.Drawing.Color.Transparent;
			this.checkBoxLockedQuery.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.checkBoxLockedQuery.Checked = false;
			this.checkBoxLockedQuery.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.checkBoxLockedQuery.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxLockedQuery.EditFocusedColor = System.Drawing.Color.White;
			this.checkBoxLockedQuery.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxLockedQuery.FlashColor = System.Drawing.Color.SlateGray;
			this.checkBoxLockedQuery.Name = "checkBoxLockedQuery";
			this.checkBoxLockedQuery.ParentStyle = false;
			this.checkBoxLockedQuery.ReadOnly = false;
			this.checkBoxLockedQuery.Style = this.styleGuideNeedle;
			this.checkBoxLockedQuery.TextColor = System.Drawing.Color.Black;
			// 
			// checkBoxInvoiceQuery
			// 
			resources.ApplyResources(this.checkBoxInvoiceQuery, "checkBoxInvoiceQuery");
			this.checkBoxInvoiceQuery.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxInvoiceQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxInvoiceQuery.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxInvoiceQuery.ButtonColor = System.Drawing.Color.Transparent;
			this.checkBoxInvoiceQuery.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.checkBoxInvoiceQuery.Checked = false;
			this.checkBoxInvoiceQuery.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.checkBoxInvoiceQuery.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxInvoiceQuery.EditFocusedColor = System.Drawing.Color.White;
			this.checkBoxInvoiceQuery.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxInvoiceQuery.FlashColor = System.Drawing.Color.SlateGray;
			this.checkBoxInvoiceQuery.Name = "checkBoxInvoiceQuery";
			this.checkBoxInvoiceQuery.ParentStyle = false;
			this.checkBoxInvoiceQuery.ReadOnly = false;
			this.checkBoxInvoiceQuery.Style = this.styleGuideNeedle;
			this.checkBoxInvoiceQuery.TextColor = System.Drawing.Color.Black;
			// 
			// checkBoxReceiveQuery
			// 
			resources.ApplyResources(this.checkBoxReceiveQuery, "checkBoxReceiveQuery");
			this.checkBoxReceiveQuery.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxReceiveQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxReceiveQuery.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.checkBoxReceiveQuery.ButtonColor = System.Drawing.Color.Transparent;
			this.checkBoxReceiveQuery.CheckColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.checkBoxReceiveQuery.Checked = false;
			this.checkBoxReceiveQuery.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.checkBoxReceiveQuery.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxReceiveQuery.EditFocusedColor = System.Drawing.Color.White;
			this.checkBoxReceiveQuery.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.checkBoxReceiveQuery.FlashColor = System.Drawing.Color.SlateGray;
			this.checkBoxReceiveQuery.Name = "checkBoxReceiveQuery";
			this.checkBoxReceiveQuery.ParentStyle = false;
			this.checkBoxReceiveQuery.ReadOnly = false;
			this.checkBoxReceiveQuery.Style = this.styleGuideNeedle;
			this.checkBoxReceiveQuery.TextColor = System.Drawing.Color.Black;
			// 
			// promptedTextBoxAppointmentsSearch
			// 
			resources.ApplyResources(this.promptedTextBoxAppointmentsSearch, "promptedTextBoxAppointmentsSearch");
			this.promptedTextBoxAppointmentsSearch.FocusSelect = true;
			this.promptedTextBoxAppointmentsSearch.Name = "promptedTextBoxAppointmentsSearch";
			this.promptedTextBoxAppointmentsSearch.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.promptedTextBoxAppointmentsSearch.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.promptedTextBoxAppointmentsSearch.PromptText = "Busqueda..";
			// 
			// ribbonMenuAppointmentButtonSearch
			// 
			resources.ApplyResources(this.ribbonMenuAppointmentButtonSearch, "ribbonMenuAppointmentButtonSearch");
			this.ribbonMenuAppointmentButtonSearch.Arrow = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_arrow.None;
			this.ribbonMenuAppointmentButtonSearch.BackColor = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.ColorBase = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.ColorBaseStroke = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.ColorOn = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.ColorOnStroke = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.ColorPress = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.ColorPressStroke = System.Drawing.Color.Transparent;
			this.ribbonMenuAppointmentButtonSearch.FadingSpeed = 35;
			this.ribbonMenuAppointmentButtonSearch.FlatAppearance.BorderSize = 0;
			this.ribbonMenuAppointmentButtonSearch.GroupPos = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_groupPos.None;
			this.ribbonMenuAppointmentButtonSearch.ImageList = this.imageListAction;
			this.ribbonMenuAppointmentButtonSearch.ImageLocation = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
			this.ribbonMenuAppointmentButtonSearch.ImageOffset = 0;
			this.ribbonMenuAppointmentButtonSearch.IsPressed = false;
			this.ribbonMenuAppointmentButtonSearch.KeepPress = false;
			this.ribbonMenuAppointmentButtonSearch.MaxImageSize = new System.Drawing.Point(0, 0);
			this.ribbonMenuAppointmentButtonSearch.MenuPos = new System.Drawing.Point(0, 0);
			this.ribbonMenuAppointmentButtonSearch.Name = "ribbonMenuAppointmentButtonSearch";
			this.ribbonMenuAppointmentButtonSearch.Radius = 6;
			this.ribbonMenuAppointmentButtonSearch.ShowBase = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_showbase.Both;
			this.ribbonMenuAppointmentButtonSearch.SplitButton = needle.UI.Controls.RibbonStyle.RibbonMenuButton.e_splitbutton.None;
			this.ribbonMenuAppointmentButtonSearch.SplitDistance = 0;
			this.ribbonMenuAppointmentButtonSearch.Title = "";
			this.ribbonMenuAppointmentButtonSearch.UseVisualStyleBackColor = true;
			this.ribbonMenuAppointmentButtonSearch.Click += new System.EventHandler(this.OnRibbonMenuButtonAppointmentSearch_Click);
			// 
			// numericUpDownPageCountAppointments
			// 
			resources.ApplyResources(this.numericUpDownPageCountAppointments, "numericUpDownPageCountAppointments");
			this.numericUpDownPageCountAppointments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDownPageCountAppointments.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numericUpDownPageCountAppointments.Name = "numericUpDownPageCountAppointments";
			this.numericUpDownPageCountAppointments.ValueChanged += new System.EventHandler(this.pageCountAppointments_ValueChanged);
			// 
			// numericUpDownPageAppointments
			// 
			resources.ApplyResources(this.numericUpDownPageAppointments, "numericUpDownPageAppointments");
			this.numericUpDownPageAppointments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDownPageAppointments.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numericUpDownPageAppointments.Name = "numericUpDownPageAppointments";
			this.numericUpDownPageAppointments.ValueChanged += new System.EventHandler(this.pageAppointments_ValueChanged);
			// 
			// labelPage
			// 
			resources.ApplyResources(this.labelPage, "labelPage");
			this.labelPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelPage.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.labelPage.DateTimeFormat = needle.UI.Controls.Flat.Utilities.DateTimeFormats.CurrentCulture;
			this.labelPage.LabelColor = System.Drawing.Color.Transparent;
			this.labelPage.Name = "labelPage";
			this.labelPage.ParentStyle = false;
			this.labelPage.Style = this.styleGuideNeedle;
			this.labelPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.labelPage.TextColor = System.Drawing.Color.Black;
			// 
			// numericUpDownPageSizeAppointments
			// 
			resources.ApplyResources(this.numericUpDownPageSizeAppointments, "numericUpDownPageSizeAppointments");
			this.numericUpDownPageSizeAppointments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDownPageSizeAppointments.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numericUpDownPageSizeAppointments.Name = "numericUpDownPageSizeAppointments";
			this.numericUpDownPageSizeAppointments.ValueChanged += new System.EventHandler(this.pageSizeAppointments_ValueChanged);
			// 
			// tabPanelCalendar
			// 
			this.tabPanelCalendar.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelCalendar.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelCalendar.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelCalendar.Caption = "";
			this.tabPanelCalendar.Controls.Add(this.ribbonPanelCalendar);
			this.tabPanelCalendar.Controls.Add(this.tabPanelFieldsCalendar);
			resources.ApplyResources(this.tabPanelCalendar, "tabPanelCalendar");
			this.tabPanelCalendar.Name = "tabPanelCalendar";
			this.tabPanelCalendar.Opacity = 255;
			this.tabPanelCalendar.Speed = 1;
			// 
			// ribbonPanelCalendar
			// 
			this.ribbonPanelCalendar.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelCalendar.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelCalendar.Caption = "";
			this.ribbonPanelCalendar.Controls.Add(this.monthCalendarAppointment);
			resources.ApplyResources(this.ribbonPanelCalendar, "ribbonPanelCalendar");
			this.ribbonPanelCalendar.Name = "ribbonPanelCalendar";
			this.ribbonPanelCalendar.Opacity = 255;
			this.ribbonPanelCalendar.Speed = 8;
			// 
			// monthCalendarAppointment
			// 
			this.monthCalendarAppointment.ActiveMonth.Month = 6;
			this.monthCalendarAppointment.ActiveMonth.Year = 2007;
			this.monthCalendarAppointment.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(166)))), ((int)(((byte)(228)))));
			this.monthCalendarAppointment.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Dashed;
			this.monthCalendarAppointment.Culture = new System.Globalization.CultureInfo("es-ES");
			this.monthCalendarAppointment.DateTimeFormat = ((System.Globalization.DateTimeFormatInfo)(resources.GetObject("monthCalendarAppointment.DateTimeFormat")));
			resources.ApplyResources(this.monthCalendarAppointment, "monthCalendarAppointment");
			this.monthCalendarAppointment.ExtendedSelectionKey = needle.UI.Controls.Month.mcExtendedSelectionKey.Control;
			this.monthCalendarAppointment.Footer.Align = needle.UI.Controls.Month.mcTextAlign.Center;
			this.monthCalendarAppointment.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.monthCalendarAppointment.Footer.Format = needle.UI.Controls.Month.mcTodayFormat.Long;
			this.monthCalendarAppointment.Header.Align = needle.UI.Controls.Month.mcTextAlign.Left;
			this.monthCalendarAppointment.Header.BackColorInit = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(135)))), ((int)(((byte)(220)))));
			this.monthCalendarAppointment.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.monthCalendarAppointment.Header.GradientMode = needle.Appointments.mcGradientMode.Vertical;
			this.monthCalendarAppointment.Header.MonthContextMenu = false;
			this.monthCalendarAppointment.Header.MonthSelectors = false;
			this.monthCalendarAppointment.Header.Text = "Consulta de acupuntura.";
			this.monthCalendarAppointment.Header.TextColor = System.Drawing.Color.White;
			this.monthCalendarAppointment.ImageList = this.imageListAction;
			this.monthCalendarAppointment.MaxDate = new System.DateTime(2017, 10, 29, 0, 0, 0, 0);
			this.monthCalendarAppointment.MinDate = new System.DateTime(1995, 10, 29, 19, 2, 40, 816);
			this.monthCalendarAppointment.Month.BackgroundImage = null;
			this.monthCalendarAppointment.Month.Colors.Focus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(189)))), ((int)(((byte)(235)))));
			this.monthCalendarAppointment.Month.Colors.Focus.Border = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(166)))), ((int)(((byte)(228)))));
			this.monthCalendarAppointment.Month.Colors.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(166)))), ((int)(((byte)(228)))));
			this.monthCalendarAppointment.Month.Colors.Selected.Border = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(82)))), ((int)(((byte)(177)))));
			this.monthCalendarAppointment.Month.DateAlign = needle.UI.Controls.Month.mcItemAlign.Far;
			this.monthCalendarAppointment.Month.DateFont = new System.Drawing.Font("Tahoma", 6.75F);
			this.monthCalendarAppointment.Month.Padding.Horizontal = 3;
			this.monthCalendarAppointment.Month.Padding.Vertical = 3;
			this.monthCalendarAppointment.Month.ShowMonthInDay = true;
			this.monthCalendarAppointment.Month.TextFont = new System.Drawing.Font("Tahoma", 6.75F);
			this.monthCalendarAppointment.Name = "monthCalendarAppointment";
			this.monthCalendarAppointment.SelectionMode = needle.UI.Controls.Month.mcSelectionMode.MultiMixed;
			this.monthCalendarAppointment.SelectTrailingDates = false;
			this.monthCalendarAppointment.ShowFocus = false;
			this.monthCalendarAppointment.ShowFooter = false;
			this.monthCalendarAppointment.ShowToday = false;
			this.monthCalendarAppointment.Theme = true;
			this.monthCalendarAppointment.TodayColor = System.Drawing.Color.Salmon;
			this.monthCalendarAppointment.Weekdays.Align = needle.UI.Controls.Month.mcTextAlign.Right;
			this.monthCalendarAppointment.Weekdays.Font = new System.Drawing.Font("Arial", 8.25F);
			this.monthCalendarAppointment.Weekdays.Format = needle.UI.Controls.Month.mcDayFormat.Tree;
			this.monthCalendarAppointment.Weekdays.GradientMode = needle.Appointments.mcGradientMode.Horizontal;
			this.monthCalendarAppointment.Weekdays.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(185)))), ((int)(((byte)(136)))));
			this.monthCalendarAppointment.Weeknumbers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.monthCalendarAppointment.Weeknumbers.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(185)))), ((int)(((byte)(136)))));
			// 
			// tabPanelFieldsCalendar
			// 
			this.tabPanelFieldsCalendar.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsCalendar.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsCalendar.Caption = "";
			this.tabPanelFieldsCalendar.Controls.Add(this.dateTimePickerCalendarDate);
			this.tabPanelFieldsCalendar.Controls.Add(this.pictureBoxCalendar);
			this.tabPanelFieldsCalendar.Controls.Add(this.progressBarAppointments);
			resources.ApplyResources(this.tabPanelFieldsCalendar, "tabPanelFieldsCalendar");
			this.tabPanelFieldsCalendar.Name = "tabPanelFieldsCalendar";
			this.tabPanelFieldsCalendar.Opacity = 255;
			this.tabPanelFieldsCalendar.Speed = 1;
			// 
			// dateTimePickerCalendarDate
			// 
			this.dateTimePickerCalendarDate.AcceptsPlussKey = true;
			resources.ApplyResources(this.dateTimePickerCalendarDate, "dateTimePickerCalendarDate");
			this.dateTimePickerCalendarDate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.dateTimePickerCalendarDate.BorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.dateTimePickerCalendarDate.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.dateTimePickerCalendarDate.ButtonBorderHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.dateTimePickerCalendarDate.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.dateTimePickerCalendarDate.ButtonHotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
			this.dateTimePickerCalendarDate.ButtonPressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(217)))), ((int)(((byte)(207)))));
			this.dateTimePickerCalendarDate.CalendarBackColor = System.Drawing.Color.LightBlue;
			this.dateTimePickerCalendarDate.CalendarForeColor = System.Drawing.Color.Lavender;
			this.dateTimePickerCalendarDate.CalendarTitleBackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerCalendarDate.CalendarTitleForeColor = System.Drawing.Color.SlateGray;
			this.dateTimePickerCalendarDate.CalendarTrailingForeColor = System.Drawing.Color.Lavender;
			this.dateTimePickerCalendarDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.dateTimePickerCalendarDate.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Long;
			this.dateTimePickerCalendarDate.EditColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
			this.dateTimePickerCalendarDate.EditDisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.dateTimePickerCalendarDate.EditFocusedColor = System.Drawing.Color.White;
			this.dateTimePickerCalendarDate.EditReadOnlyColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(225)))));
			this.dateTimePickerCalendarDate.FlashColor = System.Drawing.Color.SlateGray;
			this.dateTimePickerCalendarDate.HideSelection = true;
			this.dateTimePickerCalendarDate.Mask = needle.UI.Controls.Flat.Windows.Forms.EditMask.Date;
			this.dateTimePickerCalendarDate.MaxLength = 32767;
			this.dateTimePickerCalendarDate.Name = "dateTimePickerCalendarDate";
			this.dateTimePickerCalendarDate.NegativeNumberColor = System.Drawing.Color.Black;
			this.dateTimePickerCalendarDate.ParentStyle = false;
			this.dateTimePickerCalendarDate.PasswordChar = '\0';
			this.dateTimePickerCalendarDate.ReadOnly = false;
			this.dateTimePickerCalendarDate.RegularExpression = "";
			this.dateTimePickerCalendarDate.Required = false;
			this.dateTimePickerCalendarDate.ShowErrorProvider = true;
			this.dateTimePickerCalendarDate.Style = this.styleGuideNeedle;
			this.dateTimePickerCalendarDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.dateTimePickerCalendarDate.TextColor = System.Drawing.Color.SlateGray;
			this.dateTimePickerCalendarDate.Value = new System.DateTime(2007, 8, 6, 0, 0, 0, 0);
			this.dateTimePickerCalendarDate.DateChanged += new System.EventHandler(this.dateTimePickerCalendarDate_DateChanged);
			// 
			// pictureBoxCalendar
			// 
			this.pictureBoxCalendar.Image = global::needle.Properties.Resources.date2;
			resources.ApplyResources(this.pictureBoxCalendar, "pictureBoxCalendar");
			this.pictureBoxCalendar.Name = "pictureBoxCalendar";
			this.pictureBoxCalendar.TabStop = false;
			this.pictureBoxCalendar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPictureBoxCalendar_MouseClick);
			// 
			// progressBarAppointments
			// 
			resources.ApplyResources(this.progressBarAppointments, "progressBarAppointments");
			this.progressBarAppointments.Name = "progressBarAppointments";
			// 
			// tabPanelProperties
			// 
			this.tabPanelProperties.BackColor = System.Drawing.Color.Transparent;
			this.tabPanelProperties.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelProperties.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelProperties.Caption = "";
			this.tabPanelProperties.Controls.Add(this.ribbonPanelProperties);
			this.tabPanelProperties.Controls.Add(this.tabPanelFieldsProperties);
			resources.ApplyResources(this.tabPanelProperties, "tabPanelProperties");
			this.tabPanelProperties.Name = "tabPanelProperties";
			this.tabPanelProperties.Opacity = 255;
			this.tabPanelProperties.Speed = 1;
			// 
			// ribbonPanelProperties
			// 
			this.ribbonPanelProperties.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelProperties.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.ribbonPanelProperties.Caption = "";
			this.ribbonPanelProperties.Controls.Add(this.propertyGrid);
			resources.ApplyResources(this.ribbonPanelProperties, "ribbonPanelProperties");
			this.ribbonPanelProperties.Name = "ribbonPanelProperties";
			this.ribbonPanelProperties.Opacity = 255;
			this.ribbonPanelProperties.Speed = 8;
			// 
			// propertyGrid
			// 
			resources.ApplyResources(this.propertyGrid, "propertyGrid");
			this.propertyGrid.Name = "propertyGrid";
			// 
			// tabPanelFieldsProperties
			// 
			this.tabPanelFieldsProperties.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsProperties.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
			this.tabPanelFieldsProperties.Caption = "";
			resources.ApplyResources(this.tabPanelFieldsProperties, "tabPanelFieldsProperties");
			this.tabPanelFieldsProperties.Name = "tabPanelFieldsProperties";
			this.tabPanelFieldsProperties.Opacity = 255;
			this.tabPanelFieldsProperties.Speed = 1;
			this.tabPanelFieldsProperties.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabPanelFieldsProperties_MouseDoubleClick);
			// 
			// imageListPopupAppointment
			// 
			resources.ApplyResources(this.imageListPopupAppointment, "imageListPopupAppointment");
			this.imageListPopupAppointment.ControlBox = false;
			this.imageListPopupAppointment.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.imageListPopupAppointment.MaximizeBox = false;
			this.imageListPopupAppointment.MinimizeBox = false;
			this.imageListPopupAppointment.Name = "imageListPopupAppointment";
			this.imageListPopupAppointment.ShowInTaskbar = false;
			this.imageListPopupAppointment.TopMost = true;
			// 
			// imageListPopupAppointments
			// 
			resources.ApplyResources(this.imageListPopupAppointments, "imageListPopupAppointments");
			this.imageListPopupAppointments.ControlBox = false;
			this.imageListPopupAppointments.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.imageListPopupAppointments.MaximizeBox = false;
			this.imageListPopupAppointments.MinimizeBox = false;
			this.imageListPopupAppointments.Name = "imageListPopupAppointments";
			this.imageListPopupAppointments.ShowInTaskbar = false;
			this.imageListPopupAppointments.TopMost = true;
			// 
			// ribbonButtonReload
			// 
			this.ribbonButtonReload.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ribbonButtonReload, "ribbonButtonReload");
			this.ribbonButtonReload.filename = null;
			this.ribbonButtonReload.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonButtonReload.FlatAppearance.BorderSize = 0;
			this.ribbonButtonReload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonButtonReload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.ribbonButtonReload.folder = null;
			this.ribbonButtonReload.Image = global::needle.Properties.Resources.reload;
			this.ribbonButtonReload.img = global::needle.Properties.Resources.reload;
			this.ribbonButtonReload.img_back = null;
			this.ribbonButtonReload.img_click = global::needle.Properties.Resources.B_click;
			this.ribbonButtonReload.img_on = global::needle.Properties.Resources.B_on;
			this.ribbonButtonReload.InfoColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(217)))), ((int)(((byte)(239)))));
			this.ribbonButtonReload.InfoComment = "Copia de seguridad la base de datos.";
			this.ribbonButtonReload.InfoImage = "";
			this.ribbonButtonReload.InfoTitle = "Actualizar";
			this.ribbonButtonReload.Name = "ribbonButtonReload";
			this.ribbonButtonReload.UseVisualStyleBackColor = true;
			// 
			// notifyIconEX
			// 
			this.notifyIconEX.ContextMenu = null;
			this.notifyIconEX.Icon = null;
			this.notifyIconEX.Text = "needle appointment";
			this.notifyIconEX.Visible = true;
			this.notifyIconEX.DoubleClick += new System.EventHandler(this.NeedleShown);
			this.notifyIconEX.Click += new System.EventHandler(this.NeedleShown);
			// 
			// Needle
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tabPanelPatientsQuery);
			this.Controls.Add(this.tabPanelAppointmentsQuery);
			this.Controls.Add(this.tabPanelAppointment);
			this.Controls.Add(this.tabPanelAppointments);
			this.Controls.Add(this.tabPanelCalendar);
			this.Controls.Add(this.tabPanelProperties);
			this.Controls.Add(this.tabPanelPatient);
			this.Name = "Needle";
			this.Shown += new System.EventHandler(this.NeedleShown);
			this.tabPanelAppointment.ResumeLayout(false);
			this.tabPanelAppointment.PerformLayout();
			this.tabPanelFieldsAppointment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppointment)).EndInit();
			this.tabPanelPatient.ResumeLayout(false);
			this.tabPanelFieldsPatient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatient)).EndInit();
			this.ribbonPanelPatientText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointmentsPatient)).EndInit();
			this.tabPanelAppointments.ResumeLayout(false);
			this.ribbonPanelAppointments.ResumeLayout(false);
			this.tabPanelFieldsAppointments.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppointments)).EndInit();
			this.tabPanelPatientsQuery.ResumeLayout(false);
			this.ribbonPanelPatients.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPatients)).EndInit();
			this.tabPanelFieldsPatients.ResumeLayout(false);
			this.tabPanelFieldsPatients.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageCountPatients)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPagePatients)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageSizePatients)).EndInit();
			this.tabPanelAppointmentsQuery.ResumeLayout(false);
			this.ribbonPanelAppointmentsQuery.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).EndInit();
			this.tabPanelFieldsQuery.ResumeLayout(false);
			this.tabPanelFieldsQuery.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageCountAppointments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageAppointments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPageSizeAppointments)).EndInit();
			this.tabPanelCalendar.ResumeLayout(false);
			this.ribbonPanelCalendar.ResumeLayout(false);
			this.tabPanelFieldsCalendar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalendar)).EndInit();
			this.tabPanelProperties.ResumeLayout(false);
			this.ribbonPanelProperties.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Data members
		/// <summary>
		/// Owns the image lists and style guide created with it, so disposing this container
		/// disposes them too.
		/// </summary>
		private System.ComponentModel.IContainer components;
				
        private System.Windows.Forms.ProgressBar progressBarAppointments;
        private ImageList imageListAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatientIDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatientNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatientPhoneColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AppointmentIDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AppointmentSubjectColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn AppointmentPatientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AppointmentPatientNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AppointmentDateColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AppointmentReceiveColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AppointmentInvoiceColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AppointmentLockedColumn;
        private needle.UI.Controls.ImageListPopup imageListPopupAppointment;
		private needle.UI.Controls.ImageListPopup imageListPopupAppointments;
		private System.Windows.Forms.DataGridViewImageColumn AppointmentImageColumn;
		private needle.UI.Controls.RibbonStyle.RibbonButton ribbonButtonReload;
		private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumnAppointmentsPatienLockedColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumnAppointmentsPatientInvoiceColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumnAppointmentsPatienReceiveColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnAppointmentsPatientQueryDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnAppointmentsPatientQuerySubject;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnAppointmentsPatientQueryID;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private needle.UI.Controls.NotifyIconEx notifyIconEX;
		#endregion
	}
}
