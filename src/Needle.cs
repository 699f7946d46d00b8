/*
 * Main window of a Windows Forms appointment and patient scheduler; this part of the partial class
 * covers startup, login and shutdown, plus the form's fields. The constructor builds the designer
 * controls and hooks Load and Closed. On Load, NeedleLoad runs NeedleOpen, then a login if secure
 * mode is on, then NeedleInit, NeedleCalendar and NeedleSetup, sets the calendar date to today and
 * shows the form. On Closed, NeedleQuit runs. The fields hold the ribbon, tab, grid and editor
 * controls, a db4o object container, binding lists of appointments and patients, and single
 * appointment and patient references.
 */
using System.Collections.Generic;
using System.Resources;
using System.Collections;
using RibbonStyle = needle.UI.Controls.RibbonStyle;
using needle.UI.Controls.Day;
using needle.UI.Controls.Month;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using needle.Services.astra.Db4o.WindowsForms;

using Appointments = needle.Appointments;
using SistemaDoctor = needle.Appointments;
using Security = needle.UI.Security;

using LinkTextBox = needle.UI.Controls.TextBox.LinkTextBox;
using needle.UI.Controls.TextBox;
using needle.UI.Controls.Editor;
using needle.Services.astra.Db4o;
using needle.Services.CG.Public;
using needle.Services.CG.Security;

namespace needle.UI

{
    public partial class Needle : Form

    {
        Random _random = new Random();
        private needle.UI.Controls.Magic.Menu.MenuControl MenuControlNeedle;
        public bool fullScreen = false;

        /// <summary>
        /// InitializeComponent runs before the handlers are attached, so every designer control
        /// exists before NeedleLoad can touch it.
        /// </summary>
        public Needle()
        {
            this.InitializeComponent();

            Load += new EventHandler(this.NeedleLoad);
            Closed += new EventHandler(this.NeedleClosed);

        }

        /// <summary>
        /// Chains to the default constructor first, so the form is fully built and wired before the
        /// splash handling. It then blocks the calling thread for two seconds, so the splash stays
        /// up at least that long, and closes the splash it was given.
        /// </summary>
        public Needle(Splash splash)
            : this()
        {
            System.Threading.Thread.Sleep(2000);
            splash.Close();
        }

        ~Needle()
        {

        }

        /// <summary>
        /// Standard dispose pattern: the designer components are released only when disposing is
        /// true, meaning an explicit Dispose call and not finalization. base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK and the security manager accepts the user
        /// name and password. If the dialog is cancelled, it returns false with no message. If the
        /// credentials are rejected, it shows an error styled with styleGuideNeedle and returns
        /// false.
        /// </summary>
        bool Login()
        {
            needle.UI.Security.Login login = new needle.UI.Security.Login();
            if (DialogResult.OK != login.ShowDialog(this))
                return false;
            // The check goes through the single shared SecurityManager instance exposed by
            // SingletonBase.Default.
            if (!SingletonBase<SecurityManager>.Default.Login(login.UserName, login.Password))
            {
                needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show("Autentificación de credenciales erroneo !.", styleGuideNeedle);
                return false;
            }
            return true;
        }

        void NeedleLoad(object sender, EventArgs e)
        {
            // If any step throws, the steps after it are skipped: the message is written to the
            // debug output and shown, and the half-built window is closed.
            try
            {
                NeedleOpen();

                // Login is asked for only in secure mode. A cancelled or failed login closes the
                // form and returns before NeedleInit, so none of the later setup runs.
                if (Define.Options.Secure)
                    if (!Login())
                    {
                        Close();
                        return;
                    }

                NeedleInit();

                NeedleCalendar();

                NeedleSetup();

                // Date drops the time of day, so the picker gets today's date at midnight. This is
                // set after NeedleSetup has finished.
                dateTimePickerCalendarDate.Value = DateTime.Now.Date;

                Show();
            }

            catch (Exception ex)
            {
                // Debug.Write is compiled only into builds that define DEBUG. The message box
                // below shows the same text in every build.
                Debug.Write(ex.Message);
                needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show(ex.Message, styleGuideNeedle);
                Close();
            }
        }

        /// <summary>
        /// Runs after the form has closed. That includes the closes done by NeedleLoad after a
        /// failed login or an exception, so NeedleQuit can run when NeedleInit never did.
        /// </summary>
        private void NeedleClosed(object sender, EventArgs e)
        {
            NeedleQuit();
        }

        public void NeedleCached()
        {

        }

        private Controls.Magic.Menu.MenuCommand menuCommandStorage;

        public Controls.Flat.Windows.Docking.Content[] visibleContents;


        private Controls.Flat.Windows.Docking.DockingManager DockingManagerNeedle;
        private Controls.Flat.Windows.Docking.WindowContent WindowContentProperties;
        private Controls.Flat.Windows.Forms.TabControl tabControlNeedle;
        private Controls.Flat.Windows.Forms.TabPage tabPageCalendarAppointment;
        private Controls.Flat.Windows.Forms.TabPage tabPageAppointments;
        private Controls.Flat.Windows.Forms.TabPage tabPageAppointmentsQuery;
        private Controls.Flat.Windows.Forms.TabPage tabPageAppointment;



        /// <summary>
        /// If Foreground.Instance reports true for the application's product name, the handler
        /// returns without applying a style. Otherwise the numeric style option is turned into its
        /// enumStyleLayout member name with Enum.GetName, and that name is passed to SetStyle.
        /// Enum.GetName gives null for a value with no defined member.
        /// </summary>
        private void NeedleShown(object sender, EventArgs e)
        {

            if (Foreground.Instance(System.Windows.Forms.Application.ProductName))
                return;

            this.SetStyle(Enum.GetName(typeof(enumStyleLayout), Define.Options.Style));

        }



        private Controls.Magic.Menu.MenuCommand menuCommandTabs;
        private Controls.Flat.Windows.Forms.TabPage tabPagePatientsQuery;
        private Controls.Flat.Windows.Docking.Content ContentProperties;
        private Controls.Flat.Windows.Forms.TabPage tabPagePatient;





        protected StatusBar StatusBarNeedle;
        protected StatusBarPanel StatusBarNeedlePanel;
        /// <summary>
        /// Excel application object reached through Office COM interop.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application NeedleExcelDocument;





        bool updatingPatientsPaging;







        /// <summary>
        /// Static, so a single handler reference is shared by every Needle instance, not held per
        /// form.
        /// </summary>
        static EventHandler sharedEventHandler;
        /// <summary>
        /// db4o object container handle. The binding lists below are db4o-backed lists of the
        /// appointment and patient interfaces.
        /// </summary>
        private IObjectContainer client;

        /// <summary>
        /// The lists are typed to the IAppointment and IPatient interfaces, not to concrete
        /// classes.
        /// </summary>
        private Db4oBindingList<Appointments.IAppointment> bindingListAppointments;
        private Db4oBindingList<Appointments.IPatient> bindingListPatients;


        private System.Windows.Forms.ImageList ImageListNeedle;
        private TextEditorControl textEditPatient;
        private TextEditorControl textEditAppointment;

        private Controls.Month.MonthCalendar monthCalendarAppointment;
        private DayCalendar dayCalendarAppointments;


        private Controls.RibbonStyle.TabPanel tabPanelCalendar;
        private Controls.RibbonStyle.RibbonPanel ribbonPanelCalendar;
        private Controls.RibbonStyle.TabPanel tabPanelFieldsCalendar;



        private Controls.RibbonStyle.TabPanel tabPanelAppointment;


        private System.Windows.Forms.ImageList imageMenuAction;


        private Controls.RibbonStyle.TabPanel tabPanelAppointmentsQuery;

        private Controls.RibbonStyle.RibbonPanel ribbonPanelAppointmentsQuery;

        private Controls.RibbonStyle.TabPanel tabPanelFieldsQuery;
        /// <summary>
        /// Appointments paging controls: the total page count, the chosen page number and the page
        /// size.
        /// </summary>
        private NumericUpDown numericUpDownPageCountAppointments;
        private NumericUpDown numericUpDownPageAppointments;
        private NumericUpDown numericUpDownPageSizeAppointments;
        private Controls.TextBox.PromptedTextBox promptedTextBoxAppointmentsSearch;

        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuAppointmentButtonSearch;
        private Controls.Flat.Windows.Forms.StyleGuide styleGuideNeedle;
        private Controls.Flat.Windows.Forms.Label labelPage;
        private Controls.Flat.Windows.Forms.CheckBox checkBoxLocked;
        private Controls.Flat.Windows.Forms.Label labelPhone;
        private Controls.Flat.Windows.Forms.Label labelName;

        private Controls.Flat.Windows.Forms.TextBox textBoxPhone;

        private Controls.Flat.Windows.Forms.Label labelNif;

        private DataGridView dataGridViewAppointments;

        private Controls.Flat.Windows.Forms.DatePicker datePickerBorn;


        private Controls.Flat.Windows.Forms.Label labelDireccion;

        private Controls.Flat.Windows.Forms.Label labelBorn;
        private Controls.Flat.Windows.Forms.TextBox textBoxDireccion;

        private Controls.Flat.Windows.Forms.Label labelWork;
        private Controls.Flat.Windows.Forms.TextBox textBoxWork;


        /// <summary>
        /// A single appointment reference, held next to the appointments list.
        /// </summary>
        private Appointments.IAppointment appointment;

        /// <summary>
        /// List of appointments, kept separate from bindingListAppointments.
        /// </summary>
        private IList<Appointments.IAppointment> appointments;


        private Controls.TextBox.LinkTextBox linkTextBoxName;
        private Controls.RibbonStyle.TabPanel tabPanelProperties;

        private Controls.RibbonStyle.RibbonPanel ribbonPanelProperties;
        private Controls.RibbonStyle.TabPanel tabPanelFieldsProperties;
        private Controls.Flat.Windows.Forms.CheckBox checkBoxInvoice;
        private PictureBox pictureBoxCalendar;
        private Controls.RibbonStyle.RibbonPanel ribbonPanelAppointmentText;

        /// <summary>
        /// A single patient reference, held next to the patients list.
        /// </summary>
        private Appointments.IPatient patient;


        private Controls.Flat.Windows.Forms.TextBox textBoxName;
        private Controls.TextBox.LinkTextBox linkTextBoxCODE;

        private Controls.Flat.Windows.Forms.TextBox textBoxCODE;



        private Controls.Flat.Windows.Forms.CheckBox checkBoxReceive;

        private Controls.RibbonStyle.TabPanel tabPanelAppointments;

        private Controls.RibbonStyle.RibbonPanel ribbonPanelAppointments;
        private Controls.RibbonStyle.TabPanel tabPanelPatientsQuery;
        private Controls.RibbonStyle.TabPanel tabPanelFieldsAppointments;
        private Controls.RibbonStyle.RibbonPanel ribbonPanelPatients;
        private DataGridView dataGridViewPatients;

        private Controls.RibbonStyle.TabPanel tabPanelFieldsPatients;
        private Controls.Flat.Windows.Forms.CheckBox checkBoxLockedQuery;

        private Controls.Flat.Windows.Forms.CheckBox checkBoxInvoiceQuery;

        private Controls.Flat.Windows.Forms.CheckBox checkBoxReceiveQuery;


        private Controls.Flat.Windows.Forms.Label labelCode;



        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonPatientSearch;

        /// <summary>
        /// Patients paging controls, matching the appointments set: page count, page number and
        /// page size.
        /// </summary>
        private NumericUpDown numericUpDownPageCountPatients;
        private NumericUpDown numericUpDownPagePatients;

        private NumericUpDown numericUpDownPageSizePatients;

        private Controls.Flat.Windows.Forms.Label labelPatientsPage;

        private Controls.Flat.Windows.Forms.Label labelCita;


        private Controls.TextBox.PromptedTextBox promptedTextBoxPatientsSearch;

        private PictureBox pictureBoxAppointment;
        private PictureBox pictureBoxAppointments;

        private Controls.Flat.Windows.Forms.DatePicker dateTimePickerCalendarDate;
        private PictureBox pictureBoxPatient;

        private Controls.RibbonStyle.RibbonPanel ribbonPanelPatientText;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonPatientSave;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonPatientAppointmentsEdit;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonAppointmentSave;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonAppointmentPatientEdit;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonPatientText;


        private Controls.Flat.Windows.Forms.DatePicker datePickerQueryAppointments;

        private DataGridView dataGridViewAppointmentsPatient;


        private Controls.RibbonStyle.TabPanel tabPanelPatient;



        /// <summary>
        /// List of patients, kept separate from bindingListPatients.
        /// </summary>
        private IList<Appointments.IPatient> patients;





        private Controls.TextBox.PromptedTextBox promptedTextBoxPatientsCODE;

        /// <summary>
        /// New and Edit ribbon buttons for patients and appointments, with the appointments save
        /// button.
        /// </summary>
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonPatientNew;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonPatientEdit;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonAppointmentNew;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonAppointmentEdit;
        private Controls.RibbonStyle.RibbonMenuButton ribbonMenuButtonAppointmentsSave;
        /// <summary>
        /// Field panels for the single-patient and single-appointment tabs, matching the fields
        /// panels of the query tabs above.
        /// </summary>
        private Controls.RibbonStyle.TabPanel tabPanelFieldsPatient;
        private Controls.RibbonStyle.TabPanel tabPanelFieldsAppointment;
    }

}
