/*
 * Builds and drives the main calendar form. It wires the month and day calendar controls, text
 * editors, image lists, tab control, docking manager and status bar, then opens, switches and
 * closes db4o calendar files held in client. NeedleInit must run its helpers in order:
 * NeedleImageList creates ImageListNeedle, which NeedleTabControl assigns, and NeedleDocking uses
 * the tab control it creates. Open, switch and setup paths all release query results and loaded
 * lists before replacing client. Tab pages are created once and reused, and XML import and export
 * move appointments and patients between files and the open database.
 */
namespace needle.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Reflection;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Serialization;

	using Db4objects.Db4o;
	
	using needle.Appointments;
	using needle.UI.Controls;
	using needle.UI.Controls.Editor;
	using needle.UI.Controls.Editor.Document;
	using needle.UI.Controls.Flat.Windows.Docking;
	using needle.UI.Controls.Flat.Windows.Forms;
	using needle.UI.Security;
	

	using MessageBox = needle.UI.Controls.Flat.Windows.Forms.MessageBox;
	using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;
	using TabPage = needle.UI.Controls.Flat.Windows.Forms.TabPage;

    public partial class Needle : Form
    {
		/// <summary>
		/// Calendar and day-view settings are copied from Define.Options once here; NeedleSetup
		/// copies them again when options change.
		/// </summary>
		private void NeedleInit()
		{
			monthCalendarAppointment.ShowTrailingDates = true;
			// Trailing days of neighbouring months are shown but cannot be selected.
			monthCalendarAppointment.SelectTrailingDates = false;
			monthCalendarAppointment.DayDoubleClick += new needle.UI.Controls.Month.DayClickEventHandler(this.OnAppointments_DoubleClick);
			monthCalendarAppointment.DaySelected    += new needle.UI.Controls.Month.DaySelectedEventHandler(this.OnAppointments_SelectedChanged);
			monthCalendarAppointment.DayClick       += new needle.UI.Controls.Month.DayClickEventHandler(this.OnAppointments_Click);
			monthCalendarAppointment.MonthChanged   += new needle.UI.Controls.Month.MonthChangedEventHandler(this.OnAppointments_MonthSelected);


			dayCalendarAppointments.Renderer            = new needle.UI.Controls.Day.NeedleRenderer();
			
			dayCalendarAppointments.AllowInplaceEditing = Define.Options.InplaceEditing;
			dayCalendarAppointments.AllowScroll			= Define.Options.AllowScroll;
			dayCalendarAppointments.AllowNew            = Define.Options.AllowNew;
			dayCalendarAppointments.DaysToShow          = Define.Options.DaysToShow;
			
			dayCalendarAppointments.NewAppointment         += new needle.Appointments.NewAppointmentEventHandler(this.OnAppointment_Insert);
			dayCalendarAppointments.ResolveAppointments    += new needle.Appointments.ResolveAppointmentsEventHandler(this.OnAppointment_Resolve);
			dayCalendarAppointments.SelectionChanged       += new System.EventHandler(this.OnAppointment_SelectedChanged);
			dayCalendarAppointments.TextChanged            += new System.EventHandler(this.OnAppointment_TextChanged);
			dayCalendarAppointments.MouseDoubleClick       += new MouseEventHandler(this.OnAppointment_DoubleClick);
			dayCalendarAppointments.MouseMove              += new MouseEventHandler(this.OnAppointment_Move);
			
			// The editors are built in code rather than by the designer, and the Contains checks
			// keep a repeated call from adding a second copy to the panel.
			textEditAppointment = new TextEditorControl();
			textEditAppointment.BackColor = System.Drawing.Color.Transparent;
			textEditAppointment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textEditAppointment.IndentStyle = IndentStyle.Smart;
			textEditAppointment.LineViewerStyle = LineViewerStyle.None;
			textEditAppointment.UseAntiAliasFont = true;
			textEditAppointment.ShowHRuler = true;
			textEditAppointment.IsIconBarVisible = false;
			textEditAppointment.Visible = true;
			textEditAppointment.Dock = System.Windows.Forms.DockStyle.Fill;
			// Edits in either document reach the form through these DocumentChanged handlers.
			textEditAppointment.Document.DocumentChanged += new DocumentEventHandler(this.textEditAppointmentDocument_DocumentChanged);
			
			if (!ribbonPanelAppointmentText.Controls.Contains(textEditAppointment))
			{
				ribbonPanelAppointmentText.Controls.Add(textEditAppointment);
			} 
	
			textEditPatient = new TextEditorControl();
			textEditPatient.BackColor = System.Drawing.Color.Transparent;
			textEditPatient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textEditPatient.IndentStyle = IndentStyle.Smart;
			textEditPatient.LineViewerStyle = LineViewerStyle.None;
			textEditPatient.UseAntiAliasFont = true;
			textEditPatient.ShowHRuler = true;
			textEditPatient.IsIconBarVisible = false;
			textEditPatient.Visible = true;
			textEditPatient.Dock = System.Windows.Forms.DockStyle.Fill;
			textEditPatient.Document.DocumentChanged += new DocumentEventHandler(this.textEditPatientDocument_DocumentChanged);
			
			if (!ribbonPanelPatientText.Controls.Contains(textEditPatient))
			{
				ribbonPanelPatientText.Controls.Add(textEditPatient);
			} 
			
			// Order matters: the tab control assigns ImageListNeedle, and docking assigns
			// tabControlNeedle as InnerControl, so each step relies on the one before.
			NeedleImageList();
			
			NeedleTabControl();
			
			NeedleDocking();

			NeedleMenu();
			
			NotifyText("needle","Iniciando calendario.");

			// Size is set after every control is in place and then centred, so the form opens at
			// 800x600 in the middle of the screen.
			this.Size = new System.Drawing.Size(800, 600);
			this.CenterToScreen();
		}
		
		private void NeedleDocking()
		{
			// Docking Manager
			DockingManagerNeedle = new DockingManager(this, styleGuideNeedle);
			// Handlers are attached before any content is added, so they see the Properties panel
			// as it is created.
			DockingManagerNeedle.ContentShown         += new DockingManager.ContentEventHandler(this.OnDockNeedleContentShow);
			DockingManagerNeedle.ContentHiding        += new DockingManager.ContentHidingEventHandler(this.OnDockNeedleContentHiding);
			DockingManagerNeedle.TabControlCreated    += new DockingManager.TabControlCreatedEventHandler(this.OnDockNeedleTabControlCreated);
			DockingManagerNeedle.ResizeBarVector      = 3;
			DockingManagerNeedle.CaptionFont          = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular);
			DockingManagerNeedle.TabControlFont       = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular);

			// ... create content for child dock windows
			ContentProperties = DockingManagerNeedle.Contents.Add(tabPanelProperties, "Propiedades");
			ContentProperties.ImageList = imageListAction;
			ContentProperties.ImageIndex = 0;
			ContentProperties.CaptionBar = true;
			ContentProperties.CloseButton = false;
			// The Properties panel shows the imageListAction icon at index 0, has a caption bar
			// but no close button, and starts docked on the right.
			WindowContentProperties = DockingManagerNeedle.AddContentWithState(ContentProperties, State.DockRight);
			
			// The tab control assigned here must already exist, which is why NeedleTabControl runs
			// first.
			DockingManagerNeedle.InnerControl = tabControlNeedle;
						
			StatusBarNeedle = new StatusBar();
			StatusBarNeedle.Dock = DockStyle.Bottom;
			StatusBarNeedle.ShowPanels = true;
			// The status bar becomes OuterControl with a single panel that springs to fill its
			// width; NotifyText messages are posted after this point.
			DockingManagerNeedle.OuterControl = StatusBarNeedle;
			StatusBarNeedlePanel = new StatusBarPanel();
			StatusBarNeedlePanel.AutoSize = StatusBarPanelAutoSize.Spring;
			StatusBarNeedle.Panels.Add(StatusBarNeedlePanel);
			this.Controls.Add(StatusBarNeedle);
				
			// Custom save and load handlers are attached last, after every content exists.
			DockingManagerNeedle.SaveCustomConfig += new DockingManager.SaveCustomConfigEventHandler(this.OnDockNeedleSaveConfig);
			DockingManagerNeedle.LoadCustomConfig += new DockingManager.LoadCustomConfigEventHandler(this.OnDockNeedleLoadConfig);
			
			NotifyText("needle", "Iniciando contenido.");
		}

		/// <summary>
		/// Shutdown order: close the calendar (tabs, queries and database), remove the tray icon,
		/// save the dock layout, release NeedleExcelDocument, then exit.
		/// </summary>
		private void NeedleQuit()
		{
			// Cerrar la calendario actual
			NeedleClose();
			
			// Eliminar el icono de la bandeja
			notifyIconEX.Remove();
			notifyIconEX.Dispose();
			
			// Guardar el estado de las ventanas acopladas
			try 
			{
				// The relative file name resolves against the current directory. A failure here is
				// only written to debug output, so exit still continues.
				DockingManagerNeedle.SaveConfigToFile("needle.exe.dock.config");
			} 
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
			
			// Cerrar el documento de excel si esta abierto
			if (NeedleExcelDocument != null) 
			{
				// DisplayAlerts is cleared before Quit, and the reference is dropped afterwards.
				NeedleExcelDocument.DisplayAlerts = false;
				NeedleExcelDocument.Quit();
				NeedleExcelDocument = null;
			}			
			
			Application.Exit();
		}
		
		// About a Needle
		private void NeedleAbout()
		{
			// Shown modally; the form waits until the dialog closes.
			About About = new About();
			About.ShowDialog();
		}
		
		// Options config a needle
		private void NeedleSetup()
		{
			try 
			{

				// On first use the current layout is saved, so the load below always has a file to
				// read; any exception from either step is swallowed and setup carries on.
				if (!File.Exists ("needle.exe.dock.config"))
				{
					// Guardar el estado de las ventanas acopladas
					DockingManagerNeedle.SaveConfigToFile("needle.exe.dock.config");
				}
				
				// Cargar el estado de las ventanas acopladas
				DockingManagerNeedle.LoadConfigFromFile("needle.exe.dock.config");
			} 
			catch 
 			{
			}
			
			// Poner los options actuales siempre que se cree para evintar la 
			SetStyle(Enum.GetName(typeof(enumStyleLayout),Define.Options.Style));
			// DaysToShow never exceeds the number of selected days, and falls back to 1 when
			// nothing is selected. Option 7 with 3 days selected gives 3; with none selected it
			// gives 1; option 2 with 5 selected gives 2.
			dayCalendarAppointments.DaysToShow = Define.Options.DaysToShow > this.monthCalendarAppointment.SelectedAppointments.Count ? this.monthCalendarAppointment.SelectedAppointments.Count == 0 ? 1 : this.monthCalendarAppointment.SelectedAppointments.Count : Define.Options.DaysToShow; 
			dayCalendarAppointments.AllowInplaceEditing = Define.Options.InplaceEditing;
			dayCalendarAppointments.AllowNew = Define.Options.AllowNew;
			dayCalendarAppointments.AllowScroll = Define.Options.AllowScroll;
			dayCalendarAppointments.HalfHourHeight = Define.Options.HalfHourHeight;
			dayCalendarAppointments.StartHour = Define.Options.StartHour;
		    dayCalendarAppointments.EndHour = Define.Options.EndHour;
		    
	        // preguntar si se necesita autentificación
			if (Define.Options.Secure)
			{
		        // The credentials are checked before the calendar is opened again.
		        if (Login())
				{
					QueryAppointmentsRelease();
					QueryPatientsRelease();
					
					NeedleAppointmentsRelease();
					NeedlePatientsRelease();
					
					NeedleOpen();
					
					NeedleAppointmentsRefresh(this.monthCalendarAppointment.SelectedAppointments);
		        }
		        else
		        	this.Close();
    		}
		            
 			NotifyText("needle","Opciones aplicadas correctamente.");			
		}

 		private void NeedleProperties()
		{
			// Looks the Properties content up by its title each time and flips its visibility, so
			// one call shows it and the next hides it.
			if (!DockingManagerNeedle.Contents[ContentProperties.Title].Visible)
			{
				DockingManagerNeedle.ShowContent(DockingManagerNeedle.Contents[ContentProperties.Title]);
			}
			else
			{
				DockingManagerNeedle.HideContent(DockingManagerNeedle.Contents[ContentProperties.Title]);
			}
		}   
		
		private void NeedleTabControl()
		{
			tabControlNeedle = new needle.UI.Controls.Flat.Windows.Forms.TabControl();

			// The tab control uses styleGuideNeedle and ImageListNeedle, so both must exist before
			// this runs.
			tabControlNeedle.Appearance = TabControl.VisualAppearance.MultiForm;
			
			tabControlNeedle.IdePixelArea = true;
			tabControlNeedle.Style = styleGuideNeedle;
			tabControlNeedle.PositionTop = true;
			tabControlNeedle.IdePixelBorder = true;
			tabControlNeedle.BoldSelectedPage = false;

			tabControlNeedle.ImageList = ImageListNeedle;
			tabControlNeedle.Dock = DockStyle.Fill;
			tabControlNeedle.ShowArrows = false;
			tabControlNeedle.ShrinkPagesToFit = false;
			tabControlNeedle.ClosePressed += new System.EventHandler(this.OnTabControlSelectedTabClose);
			// Page focus and clicks go to the same handler, so selection logic runs for either
			// event.
			tabControlNeedle.PageGotFocus += new System.EventHandler(this.OnTabControlSelectedTabSelected);
			tabControlNeedle.Click        += new System.EventHandler(this.OnTabControlSelectedTabSelected);
			tabControlNeedle.Font          = new System.Drawing.Font("Segoe UI", 8F, FontStyle.Regular);
			
			this.Controls.Add(tabControlNeedle);
		}   

		private void NeedleImageList() 
		{
			// The tray icon copies the form icon; clicking its balloon brings the running
			// instance, found by product name, to the front.
			notifyIconEX.Icon = this.Icon;
			notifyIconEX.BalloonClick += 
				new System.EventHandler(
					delegate (object sender, EventArgs e)
					{
						Foreground.Instance(Application.ProductName);
						return;
					});
							
			imageListPopupAppointments.BackgroundColor = Color.FromArgb(255, 255, 255);
			imageListPopupAppointments.BackgroundOverColor = Color.FromArgb(102, 154, 204);
			imageListPopupAppointments.HLinesColor = Color.FromArgb(182, 189, 210);
			imageListPopupAppointments.VLinesColor = Color.FromArgb(182, 189, 210);
			imageListPopupAppointments.BorderColor = Color.FromArgb(0, 0, 0);
			imageListPopupAppointments.EnableDragDrop = true;
			// Both popups share imageListAction and the same look and sizes; they differ only in
			// their ItemClick handler (OnAppointments_New or OnAppointment_New).
			imageListPopupAppointments.Init(imageListAction, 16, 16, 4, 3);
			imageListPopupAppointments.ItemClick += new ImageListPopupEventHandler(this.OnAppointments_New);
			
			imageListPopupAppointment.BackgroundColor = Color.FromArgb(255, 255, 255);
			imageListPopupAppointment.BackgroundOverColor = Color.FromArgb(102, 154, 204);
			imageListPopupAppointment.HLinesColor = Color.FromArgb(182, 189, 210);
			imageListPopupAppointment.VLinesColor = Color.FromArgb(182, 189, 210);
			imageListPopupAppointment.BorderColor = Color.FromArgb(0, 0, 0);
			imageListPopupAppointment.EnableDragDrop = true;
			imageListPopupAppointment.Init(imageListAction, 16, 16, 4, 3);
			imageListPopupAppointment.ItemClick += new ImageListPopupEventHandler(this.OnAppointment_New);

			// Create ImageList for images on icons
			System.Drawing.Bitmap bmp = (System.Drawing.Bitmap) Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("needle.Resources.images.bmp"));
			ImageListNeedle = new ImageList();      
			ImageListNeedle.ImageSize = new System.Drawing.Size(16, 16);
			
			ImageListNeedle.TransparentColor = System.Drawing.Color.FromArgb(0, 255, 0);
			ImageListNeedle.Images.AddStrip(bmp);

			NotifyText("needle", "Iniciando imágenes.");
		}	
		
		private void NeedleCalendar()
		{
			// The calendar page is built once; later calls only re-add it if it was closed and
			// then select it.
			if (tabPageCalendarAppointment==null)
			{
				// Crear la página de calendario, por defecto
				tabPageCalendarAppointment = new TabPage("Calendario de la consulta");
				tabPageCalendarAppointment.Name = "Calendario";
				tabPageCalendarAppointment.Control = tabPanelCalendar;
				tabPageCalendarAppointment.ImageList = ImageListNeedle;
				tabPageCalendarAppointment.ImageIndex = 11;			
			}			
				
			// Añadir la página al tabControl
			if (!tabControlNeedle.TabPages.Contains(tabPageCalendarAppointment))
			{
				tabControlNeedle.TabPages.Add(tabPageCalendarAppointment);
			}

			// Seleccionar la página inmediatamente
			tabControlNeedle.SelectedTab = tabPageCalendarAppointment;

		}

		private void NeedleAppointments()
		{
			// The patient name autocomplete list is rebuilt on every call, even when the page
			// already exists.
			NeedlePatientsAutoComplete();
			
			// Unlike NeedleCalendar, this and the following page builders only create the page;
			// they do not add it to tabControlNeedle or select it.
			if (tabPageAppointments==null)
			{
				// Crear la página , por defecto
				tabPageAppointments = new TabPage("Diario de citas");
				tabPageAppointments.Name = "Diario de citas";
				tabPageAppointments.Control = tabPanelAppointments;
				tabPageAppointments.ImageList = ImageListNeedle;
				tabPageAppointments.ImageIndex = 12;
			}
		}

		private void NeedleQueryAppointments()
		{
			if (tabPageAppointmentsQuery==null)
			{
				// Crear la página de búsqueda, por defecto
				tabPageAppointmentsQuery = new TabPage("Búsqueda de citas");
				tabPageAppointmentsQuery.Name = "Búsqueda de citas";
				tabPageAppointmentsQuery.Control = tabPanelAppointmentsQuery;
				tabPageAppointmentsQuery.ImageList = ImageListNeedle;
				tabPageAppointmentsQuery.ImageIndex = 5;			
			}			
		}

		private void NeedleAppointment()
		{
			if (tabPageAppointment==null)
			{
				// Crear la página de cita, por defecto
				tabPageAppointment = new TabPage("Cita");
				tabPageAppointment.Name = "Cita";
				tabPageAppointment.Control = tabPanelAppointment;
				tabPageAppointment.ImageList = ImageListNeedle;
				tabPageAppointment.ImageIndex = 40;			
			}			
		}

		private void NeedleQueryPatients()
		{
			if (tabPagePatientsQuery==null)
			{
				// Crear la página de búsqueda, por defecto
				tabPagePatientsQuery = new TabPage("Búsqueda de pacientes");
				tabPagePatientsQuery.Name = "Búsqueda de pacientes";
				tabPagePatientsQuery.Control = tabPanelPatientsQuery;
				tabPagePatientsQuery.ImageList = ImageListNeedle;
				tabPagePatientsQuery.ImageIndex = 5;			
			}			
		}
		
		private void NeedlePatient()
		{
			if (tabPagePatient==null)
			{
				// Crear la página de paciente, por defecto
				tabPagePatient = new TabPage("Paciente");
				tabPagePatient.Name = "Paciente";
				tabPagePatient.Control = tabPanelPatient;
				tabPagePatient.ImageList = ImageListNeedle;
				tabPagePatient.ImageIndex = 40;			
			}			
		}

		private void NeedlePatientsAutoComplete()
		{
			// The old autocomplete data is released before the list is refilled from a fresh
			// database query.
			NeedlePatientsAutoCompleteRelease();
			NeedlePatientsNameAutoCompleteRefresh(QueryPatientsNameAutoCompleteDatabase());
		}

		private void NeedleSwitchTo(string file)
		{
			if (MessageBox.Show(this, 
			                    "Desea cambiar de calendario?", 
			                    "Confirmación",
								 MessageBoxButtons.YesNo, 
								 MessageBoxIcon.Question, 
								 MessageBoxDefaultButton.Button1, 
								 styleGuideNeedle) == DialogResult.Yes)
			{
				// Only after the user confirms are queries and lists released and the current file
				// closed. An exception from opening the new file is swallowed, since NeedleOpen
				// reports open failures itself; the refresh then runs whether or not the file
				// opened.
				QueryAppointmentsRelease();
				QueryPatientsRelease();
				
				NeedleAppointmentsRelease();
				NeedlePatientsRelease();
				
				NeedleClose();
				
				try
				{
					NeedleOpen(file);
				}
				catch 
				{
				}
				
				NeedleAppointmentsRefresh(this.monthCalendarAppointment.SelectedAppointments);
				
				NotifyText("needle","Selección realizada.");
			}
		}

		private void NeedleConnect()
		{
			// Only posts an offline status message.
			NotifyText("needle","Cached iniciada, offline.");
		}

		void QueueManager_RequestQueueUpdated(object sender, needle.Services.soab.RequestQueue.RequestQueueUpdatedEventArgs e)
		{
		}

		void CacheManager_CacheUpdated(object sender, EventArgs e)
		{
		}

		void ConnectionManager_ConnectionStateChanged(object sender, needle.Services.soab.Connectivity.ConnectionStateChangedEventArgs e)
		{
		}
		
		// Open the 'default' calendar
		private void NeedleOpen()
		{
			// evalua argumentos de entrada en la aplicacion
			string[] parameters = Environment.GetCommandLineArgs();
			
			// Element 0 of GetCommandLineArgs is the program path, so parameters[1] is the first
			// real argument. An empty first argument, or none at all, opens BaseDirectory +
			// "needle." + current year + ".indb".
			if (parameters.Length > 1)
			{
				if (parameters[1] == string.Empty)
				{
					NeedleOpen(AppDomain.CurrentDomain.BaseDirectory +
					           "needle." +
					           DateTime.Now.Year + ".indb"
					           );
				}
				else 
				{
					NeedleOpen(parameters[1]);
				}
		        	
			}
			else 
			{
			    NeedleOpen(AppDomain.CurrentDomain.BaseDirectory +
			               "needle." + 
			               DateTime.Now.Year + ".indb"
			               );
			}
		}
		
		// argumentos de entrada en la aplicacion
		public void NeedleOpen(ReadOnlyCollection<string> CommandLine)
		{
			// The list is copied to a string array; here index 0 is the file, with no program path
			// in front.
			ArrayList arrayList         = new ArrayList(CommandLine);
			string[] parameters         = (string[]) arrayList.ToArray(typeof(string));

			QueryAppointmentsRelease();
			QueryPatientsRelease();
			
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();

			// An empty list or an empty first entry falls back to the process arguments through
			// NeedleOpen(), not to this list.
			if (parameters.Length == 0 || parameters[0]== string.Empty)
			{
				NeedleOpen();
			}
			else
			{
				NeedleOpen(parameters[0]);
			}
		}
		
		// Open a calendar file
		private void NeedleOpen(string filename)
		{
			// The previous file is always closed first, so client is null if the open below fails.
			NeedleClose();
			
			try
			{
				//  Set db4o configuration options for the whole process. 
				Db4oFactory.Configure().WeakReferences(false);
				
				Db4oFactory.Configure().AutomaticShutDown(false);
				Db4oFactory.Configure().Callbacks(false);
				
				Db4oFactory.Configure().LockDatabaseFile(true);
				Db4oFactory.Configure().FlushFileBuffers(false);
				Db4oFactory.Configure().AllowVersionUpdates(true);
				Db4oFactory.Configure().CallConstructors(false);
				Db4oFactory.Configure().TestConstructors(false);
				Db4oFactory.Configure().Unicode(true);

				// Indice
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("ID").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("Code").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("Date").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("StartDate").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("EndDate").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("String").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("Patient").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).ObjectField("This").Indexed(true);
				
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).ObjectField("ID").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).ObjectField("CODE").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).ObjectField("This").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).ObjectField("Name").Indexed(true);
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).ObjectField("Locked").Indexed(true);
					
				// UUID|DATETIME
				Db4oFactory.Configure().GenerateUUIDs(Int32.MaxValue);
				Db4oFactory.Configure().GenerateVersionNumbers(Int32.MaxValue);
				
                // persist the entire needle graph 
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).CascadeOnActivate(true);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).CascadeOnDelete(false);
				Db4oFactory.Configure().ObjectClass(typeof(IAppointment)).CascadeOnUpdate(false);
				
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).CascadeOnActivate(true);
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).CascadeOnDelete(false);
				Db4oFactory.Configure().ObjectClass(typeof(IPatient)).CascadeOnUpdate(false);

				Db4oFactory.Configure().Unicode(true);

				if (Define.Options.Secure) 
				{
					// In secure mode the file is encrypted with the current principal's identity
					// name as password, so opening it under another identity name uses a different
					// password.
					Db4oFactory.Configure().Encrypt(true);
					Db4oFactory.Configure().Password(Thread.CurrentPrincipal.Identity.Name);
				}
				
				client = Db4oFactory.OpenFile(filename);
			}
			catch (Exception ex)
			{
				// An open failure is reported to the user rather than thrown; cache setup and
				// autocomplete still run afterwards.
				MessageBox.Show("No se pudo abrir el calendario " + filename + ". " + ex.Message, styleGuideNeedle);
			}

			NeedleCached();
			NeedlePatientsAutoComplete();
			
			NotifyText("needle","Iniciando datos.");
		}
		
		void NeedleClose()
		{
			// Closing every tab first keeps pages from holding objects from the file about to
			// close.
			OnMenuButtonCloseTabs_Click(this, new EventArgs());
			
			QueryAppointmentsRelease();
			QueryPatientsRelease();
			
			NeedleAppointmentsRelease();
			NeedlePatientsRelease();
				
			try 
			{
				// Close and Dispose exceptions are swallowed; client is nulled only after both
				// succeed, and a call with client already null only repeats the release steps.
				if (client != null) 
				{
					client.Close();
					client.Dispose();
					client = null;
				}
			} 
			catch 
			{
			}
		}
		
		private void NeedleAppointmentsImportFromXml(string XmlFileName)
		{
			// moviendo desde xml a la bd
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<Appointment>));
				IList<Appointment> items;
				using (FileStream stream = new FileStream(XmlFileName, FileMode.Open))
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					// DTDs are prohibited and no resolver is set, so the reader fetches no
					// external entities.
					settings.DtdProcessing   = DtdProcessing.Prohibit;
					settings.XmlResolver     = null;
					items = (List<Appointment>) serializer.Deserialize(XmlReader.Create(stream, settings));
					stream.Close();
				}
				
				foreach (Appointment item in items) 
				{
					// Each item is stored as a new Appointment built from the listed fields, so
					// only those fields come from the XML. Any failure, including a null client,
					// ends the import silently and keeps the items already stored.
					client.Set(new Appointment(item.Date,
					                           item.ImageID, 
					                           item.String,
					                           item.StartDate,
					                           item.EndDate,
					                           item.Price,
					                           item.Recurrence
					                           )
					                          );
				}
			} 
			catch 
			{
			}
		}
		
		private void NeedleAppointmentsExportToXml(string XmlFileName)
		{
			//movibndo desde la bd a xml
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<Appointment>));
				// The file is created or emptied before the query runs, so it exists even if a
				// later step throws; every exception is swallowed.
				using (StreamWriter stream = new StreamWriter(XmlFileName))
				{
					IObjectSet items         = client.Get(typeof(IAppointment));
					IList<Appointment> list  = new List<Appointment>();
				
					// Every stored IAppointment is cast to Appointment here, because XmlSerializer
					// handles only the concrete List<Appointment>.
					foreach (Appointment item in items) 
					{
						list.Add(item);
					}
					serializer.Serialize(stream, list);
					stream.Close();
				}
			} 
			catch 
			{
			}
		}

		private void NeedlePatientsImportFromXml(string XmlFileName)
		{
			// moviendo desde xml a la bd
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<Patient>));
				IList<Patient> items;
				using (FileStream stream = new FileStream(XmlFileName, FileMode.Open))
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					items = (List<Patient>) serializer.Deserialize(XmlReader.Create(stream, settings));
					stream.Close();
				}
				foreach (Patient item in items) 
				{
					// As with appointments, each patient is stored as a new object built from the
					// listed fields only.
					client.Set(new Patient(item.CODE, 
					                       item.Name,
					                       item.Work,
					                       item.Address,
					                       item.Phone,
					                       item.StartDate,
					                       item.Text
					                       )
					           );
				}
			} 
			catch 
			{
			}
		}
		
		private void NeedlePatientsExportToXml(string XmlFileName)
		{
			//movibndo desde la bd a xml
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<Patient>));
				using (StreamWriter stream = new StreamWriter(XmlFileName))
				{
					IObjectSet items = client.Get(typeof(IPatient));

					IList<Patient> list = new List<Patient>();
					// Every stored IPatient is cast to Patient before serializing.
					foreach (Patient item in items) 
					{
						list.Add(item);
					}
					serializer.Serialize(stream, list);
					stream.Close();
				}
			} 
			catch 
			{
			}
		}

		
		public IAppointment Appointment 
		{
			get 
			{
				return appointment;
			}
			set 
			{
				appointment = value;
			}
		}
		
		public IList<IAppointment> Appointments 
		{
			get 
			{
				return appointments;
			}
			set 
			{
				appointments = value;
			}
		}

		public IPatient Patient 
		{
			get 
			{
				return patient;
			}
			set 
			{
				patient = value;
			}
		}

		private IList<IPatient> Patients 
		{
			get 
			{
				return patients;
			}
			set 
			{
				patients = value;
			}
		}

		void ribbonMenuButtonPatientSelect_Click(object sender, EventArgs e)
		{
			
		}
		
		void ribbonMenuButtonPatientSelectAppointments_Click(object sender, EventArgs e)
		{
			
		}

		void ribbonMenuButtonAppointmentSelect_Click(object sender, EventArgs e)
		{
			// The editor is re-added if it was removed from the panel, then shown and moved in
			// front of the panel's other controls.
			if (!ribbonPanelAppointmentText.Controls.Contains(textEditAppointment))
			{
				ribbonPanelAppointmentText.Controls.Add(textEditAppointment);
			}
			textEditAppointment.Visible = true;
			textEditAppointment.BringToFront();
		}
		
		void ribbonMenuButtonAppointmentSelectPatient_Click(object sender, EventArgs e)
		{
			
		}
    }	
}
