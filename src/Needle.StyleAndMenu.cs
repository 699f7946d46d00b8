/*
 * Applies a colour theme to the main form and builds its top command menu. SetStyle maps a theme
 * name to the form's background and a base RGB triple, then SetStyler pushes that base through the
 * tab controls, a fixed list of tab panels, the day and month calendars and the style guide. Text
 * colour follows one rule throughout. If the base's brightness is below 0.5 the text is the base
 * lightened by (76,71,66); otherwise it is the base darkened by (96,91,86). NeedleMenu creates the
 * MenuControl, adds six top-level commands, fills each through a MenuCreate helper, then docks and
 * adds the menu to the form, with per-item Update handlers deciding whether each item is enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using needle.UI.Controls.RibbonStyle;
using needle.UI.Controls.Flat.Windows.Forms;
using needle.UI.Controls.Magic.Menu;
using needle.UI.Controls.Day;
using needle.UI.Controls.Month;
using needle.Appointments;

using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;
using TabPage = needle.UI.Controls.Flat.Windows.Forms.TabPage;

namespace needle.UI
{ 
	/// <summary>
	/// Ventana principal de needle.
	/// </summary>
	public partial class Needle : Form
	{
		#region Propiedades de todos los controles graficos
		// propiedades en común de todos los controles gráficos
		/// <summary>
		/// Modifica el estilo del sotfware
		/// </summary>
        /// <param name="Name">Color del tema del software</param>
		public void SetStyle(string Name)
		{
			// Only the Dark and Nature branches use this variable; the other branches pass their
			// halo colour inline.
			Color HaloColor = Color.White;
			
			// A null or unrecognised name falls to the default branch, so a theme is always
			// applied. Adding a theme means adding a case with both a form BackColor and a
			// SetStyler base.
			switch(Name)
			{
				case "Dark":
				// The form's own background is set apart from the base handed to SetStyler and
				// differs from it slightly, e.g. Dark uses (88,77,69) for the form and (87,61,53)
				// as the base.
				BackColor = Color.FromArgb(88,77,69);
				HaloColor = Color.FromArgb(200,200,200);
				// Dark base (87,61,53) has brightness (87+53)/2/255 ≈ 0.27, which is below 0.5.
				// Themed text therefore becomes (87+76,61+71,53+66) = (163,132,119).
				SetStyler(87,61,53,HaloColor);
				break;
				case "Nature":
				BackColor = Color.FromArgb(78,127,52);
				HaloColor = Color.FromArgb(254,209,94);
				SetStyler(73,118,46,HaloColor);
				break;
				case "Dawn":
				BackColor = Color.FromArgb(177,108,45);
				SetStyler(172,99,39,Color.FromArgb(254,209,94));
				break;
				case "Corn":
				BackColor = Color.FromArgb(230,193,106);
				SetStyler(225,184,100,Color.FromArgb(191,219,255));
				break;
				case "Chocolate":
				BackColor = Color.FromArgb(87,54,34);
				SetStyler(82,45,28,Color.FromArgb(232,80,90));
				break;
				case "Navy":
				BackColor = Color.FromArgb(88,121,169);
				SetStyler(84,112,163,Color.FromArgb(254,209,94));
				break;
				case "Ice":
				BackColor = Color.FromArgb(235,243,236);
				// Ice base (228,234,230) has brightness (234+228)/2/255 ≈ 0.91, so text is
				// darkened to (132,143,144).
				SetStyler(228,234,230,Color.FromArgb(254,209,94));
				break;
				case "Vanilla":
				BackColor = Color.FromArgb(233,243,213);
				SetStyler(228,234,207,Color.FromArgb(254,209,94));
				break;
				case "Canela":
				BackColor = Color.FromArgb(235,226,197);
				SetStyler(228,217,191,Color.FromArgb(254,209,94));
				break;
				case "Cake":
				BackColor = Color.FromArgb(235,213,197);
				SetStyler(228,204,198,Color.FromArgb(254,209,94));
				break;
				default:
				BackColor = Color.FromArgb(191,219,255);
				// The default base (215,227,242) gives brightness ≈ 0.90, so text is
				// (119,136,156). The base differs from the form BackColor set just above.
				SetStyler(215,227,242,Color.FromArgb(254,209,94));
				break;
			}
		}

		/// <summary>
		/// Order matters: the style guide is themed first, then direct TabControl children of the
		/// form, then the named tab panels, then the calendars. All of it runs between
		/// SuspendLayout and ResumeLayout(false), so the many colour changes do not each trigger a
		/// layout pass.
		/// </summary>
		public void SetStyler(int R,int G, int B, Color HaloColor)
		{
			// Suspende temporalmente el dibujado de la aplicación
			this.SuspendLayout();
			
			// Modifica la base de colores de la aplicación
			SetBase(R, G, B, HaloColor);
			// Variables auxiliares
			int i;
			// Reused for every page of every tab control found in the loop below.
			TabPage Pag;
			// Recorrer todos los controles de la aplicación
			foreach (Control Ctrl in this.Controls)
			{
        		// Control de tipo tabview
        		if (typeof(TabControl) == Ctrl.GetType())
        		{
					// Invierte la ombreado
					if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
					{
						// Color.FromArgb throws ArgumentException when a component leaves 0–255.
						// The empty catch leaves the tab control's previous ForeColor in place,
						// whereas the pages below fall back to near-white or near-black.
						try
						{// Color sin invertir
						Ctrl.ForeColor = Color.FromArgb(R + 76, G + 71, B + 66);
						}catch{}
					}
					else
					{
						try{// Color invertido
						Ctrl.ForeColor = Color.FromArgb(R - 96, G - 91, B - 86);
						}catch{}
					}
					// This assignment has no try, so it requires base components of at most 251,
					// 252 and 252. Default gives (219,230,245).
					Ctrl.BackColor = Color.FromArgb(R + 4, G + 3, B + 3);
					
					// The pages of the tab control are its child controls.
					if (Ctrl.HasChildren)
					{
						// Only direct children of the form whose type is exactly this TabControl
						// are reached; subclasses fail the typeof comparison.
						for (i = 0; i < Ctrl.Controls.Count; i++)
						{
							// The cast assumes every child of the tab control is a TabPage. Any
							// other child type throws InvalidCastException and stops the whole
							// restyle.
							Pag = (TabPage)Ctrl.Controls[i];
							
							// Invierte la ombreado
							if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
							{
								// On overflow a page's text falls back to (250,250,250) for dark
								// bases and (10,10,10) for light ones.
								try
								{// Color sin invertir
								Pag.ForeColor = Color.FromArgb(R + 76, G + 71, B + 66);
								}catch{Pag.ForeColor = Color.FromArgb(250, 250, 250);}
							}
							else
							{
								try{// Color invertido
								Pag.ForeColor = Color.FromArgb(R - 96, G - 91, B - 86);
								}catch{Pag.ForeColor = Color.FromArgb(10, 10, 10);}
							}
							// Page background is shifted toward blue and has no guard, so R must
							// be at least 24, G at least 8 and B at most 243. Ice gives
							// (204,226,242) and default gives (191,219,254).
							Pag.BackColor = Color.FromArgb(R - 24, G - 8, B + 12);
						}
					}
        		}
        	}
			// Each named panel goes through the TabPanel overload, which themes the panel, its
			// nested TabPanels with their RibbonButtons, and its RibbonPanels.
			SetBase(tabPanelCalendar, R, G, B, HaloColor);
			SetBase(tabPanelPatientsQuery, R, G, B, HaloColor);
			SetBase(tabPanelPatient, R, G, B, HaloColor);
			SetBase(tabPanelAppointments, R, G, B, HaloColor);
			SetBase(tabPanelAppointment, R, G, B, HaloColor);
			SetBase(tabPanelAppointmentsQuery, R, G, B, HaloColor);
			SetBase(tabPanelProperties, R, G, B, HaloColor);
			
			// Control de calendario diario
			if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
			{
				try
				{
				// Hour and header text share the themed text colour. If this line throws, the
				// catch resets only HourColor, and HeaderColor keeps whatever it held before.
				dayCalendarAppointments.Renderer.HourColor = Color.FromArgb(R + 76, G + 71, B + 66);
				dayCalendarAppointments.Renderer.HeaderColor = Color.FromArgb(R + 76, G + 71, B + 66);
				}catch{dayCalendarAppointments.Renderer.HourColor = Color.FromArgb(250, 250, 250);}
			}
			else
			{
				try{
				dayCalendarAppointments.Renderer.HourColor = Color.FromArgb(R - 96, G - 91, B - 86);
				dayCalendarAppointments.Renderer.HeaderColor = Color.FromArgb(R - 96, G - 91, B - 86);
				}catch{dayCalendarAppointments.Renderer.HourColor = Color.FromArgb(10, 10, 10);}
			}
			// The day view font comes from the stored options rather than from the theme.
			dayCalendarAppointments.Renderer.Font = Define.Options.PatientFont;
			
			// Header highlight and hours column use the untouched base colour.
			dayCalendarAppointments.Renderer.HeaderColorOn = Color.FromArgb(R, G, B);
			dayCalendarAppointments.Renderer.HoursBackColor = Color.FromArgb(R, G, B);
			// Weekend background is fixed and stays the same whatever theme is chosen.
			dayCalendarAppointments.Renderer.WeekendBackColor = Color.FromArgb(213, 228, 242);
			
			// Control de calendario mensual
			if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
			{
				try
				{
				// Month header text follows the same brightness rule, with the same near-white or
				// near-black fallback.
				monthCalendarAppointment.Header.TextColor = Color.FromArgb(R + 76, G + 71, B + 66);
				}catch{monthCalendarAppointment.Header.TextColor = Color.FromArgb(250, 250, 250);}
			}
			else
			{
				try{
				monthCalendarAppointment.Header.TextColor = Color.FromArgb(R - 96, G - 91, B - 86);
				}catch{monthCalendarAppointment.Header.TextColor = Color.FromArgb(10, 10, 10);}
			}
			// Header colours start at the same lightened base used for tab control backgrounds and
			// end at white.
			monthCalendarAppointment.Header.BackColorInit = Color.FromArgb(R + 4, G + 3, B + 3);
			
			monthCalendarAppointment.Header.BackColorEnd = Color.White;

			
			// Reanuda el dibujado de la aplicación
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Modifica la base de colores
		/// </summary>
		/// <param name="R">Color base</param>
		public void SetBase(TabPanel control, int R, int G, int B,Color HaloColor)
		{
			// An exact type match is required, so an instance of a TabPanel subclass is skipped
			// entirely and left unthemed.
			if (typeof(TabPanel) == control.GetType())
        	{
				// Color del texto base
				if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
				{
					try
					{
					control.ForeColor = Color.FromArgb(R + 76, G + 71, B + 66);
					
					}catch{control.ForeColor = Color.FromArgb(250, 250, 250);}
				}
				else
				{
					try{
					control.ForeColor = Color.FromArgb(R - 96, G - 91, B - 86);
					
					}catch{control.ForeColor = Color.FromArgb(10, 10, 10);}
				}
				// BaseColorOn is the base lifted by (16,11,6), e.g. default (231,238,248). It is
				// unguarded and needs R ≤ 239, G ≤ 244 and B ≤ 249.
				control.BaseColor = Color.FromArgb(R, G, B);
				control.BaseColorOn = Color.FromArgb(R + 16, G + 11, B + 6);
					
				// Recorrer todos los controles de la aplicación
				foreach (Control Ctrl in control.Controls)
				{
	        		// Control de tipo panel con control de SubPaneles
	        		if (typeof(TabPanel) == Ctrl.GetType())
	        		{
						// Nested TabPanels inside the panel get the same text, BaseColor and
						// BaseColorOn treatment as the outer panel.
						if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
						{
							try
							{
							Ctrl.ForeColor = Color.FromArgb(R + 76, G + 71, B + 66);
							
							}catch{Ctrl.ForeColor = Color.FromArgb(250, 250, 250);}
						}
						else
						{
							try{
							Ctrl.ForeColor = Color.FromArgb(R - 96, G - 91, B - 86);
							
							}catch{Ctrl.ForeColor = Color.FromArgb(10, 10, 10);}
						}
						((TabPanel)Ctrl).BaseColor = Color.FromArgb(R, G, B);
						((TabPanel)Ctrl).BaseColorOn = Color.FromArgb(R + 16, G + 11, B + 6);
						
						// Only RibbonButtons that sit inside a nested TabPanel are themed. Buttons
						// placed directly in the outer panel or inside a RibbonPanel are not
						// visited by these loops.
						foreach (Control c in Ctrl.Controls)
        				{
        					if (typeof(RibbonButton) == c.GetType())
	        				{
	        					// The button background is the plain base, and InfoColor uses the
	        					// same lifted shade as the panel's BaseColorOn.
	        					c.BackColor = Color.FromArgb(R, G, B);
	        					((RibbonButton)c).InfoColor = Color.FromArgb(R + 16, G + 11, B + 6);
								if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
								{
									try
									{
									c.ForeColor = Color.FromArgb(R + 76, G + 71, B + 66);
								
									}catch{c.ForeColor = Color.FromArgb(250, 250, 250);}
								}
								else
								{
									try{
									c.ForeColor = Color.FromArgb(R - 96, G - 91, B - 86);
							
									}catch{c.ForeColor = Color.FromArgb(10, 10, 10);}
								}
	        				}
	        				
						}
	        		}
					// Control de los subgrupos de la pestaña
					if (typeof(RibbonPanel) == Ctrl.GetType())
	        		{
						// Subgroup panels get themed text, but their BaseColorOn equals BaseColor
						// rather than the lifted shade.
						if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
						{
							try
							{
							Ctrl.ForeColor = Color.FromArgb(R + 76, G + 71, B + 66);
							
							}catch{Ctrl.ForeColor = Color.FromArgb(250, 250, 250);}
						}
						else
						{
							try{
							Ctrl.ForeColor = Color.FromArgb(R - 96, G - 91, B - 86);
							
							}catch{Ctrl.ForeColor = Color.FromArgb(10, 10, 10);}
						}
						((RibbonPanel)Ctrl).BaseColor = Color.FromArgb(R, G, B);
						((RibbonPanel)Ctrl).BaseColorOn = Color.FromArgb(R, G, B);
					}
	        	}
        	}
		}
		
		/// <summary>
		/// Modifica la base de colores
		/// </summary>
		/// <param name="R">Color base</param>
		public void SetBase(int R, int G, int B,Color HaloColor)
		{
			
			// Color del texto base
			// The style guide text colour follows the same brightness rule, so text it draws
			// matches the themed controls.
			if (Color.FromArgb(R, G, B).GetBrightness() < 0.5)
			{
				// On overflow the style guide text falls back to (250,250,250) for dark bases and
				// (10,10,10) for light ones.
				try
				{
				styleGuideNeedle.TextColor = Color.FromArgb(R + 76, G + 71, B + 66);
				}catch{styleGuideNeedle.TextColor = Color.FromArgb(250, 250, 250);}
			}
			else
			{
				try{
				styleGuideNeedle.TextColor = Color.FromArgb(R - 96, G - 91, B - 86);
				}catch{styleGuideNeedle.TextColor = Color.FromArgb(10, 10, 10);}
			}
			// Labels and check boxes drawn by the style guide get no fill of their own, so the
			// themed background shows through.
			styleGuideNeedle.LabelColor = Color.Transparent;
			styleGuideNeedle.CheckBoxColor = Color.Transparent;
		}
		
		#endregion
		#region Menú
		
		/// <summary>
		/// Crea el menu de commandos.
		/// </summary>
		protected void NeedleMenu()
		{
			// Crear el objeto
			MenuControlNeedle = new MenuControl();

			// Indicar el container al que pertenece el menu
			MenuControlNeedle.MdiContainer   = this;

			// The ampersand marks the access key letter shown underlined in the menu bar.
			MenuCommand mcCalendar = new MenuCommand("&Consulta");
			MenuCommand mcAppointments = new MenuCommand("&Citas");
			MenuCommand mcPatients = new MenuCommand("&Pacientes");
			MenuCommand mcAdvanced = new MenuCommand("&Avanzado");
			MenuCommand mcEdit = new MenuCommand("&Edición");
			MenuCommand mcHelp = new MenuCommand("&Ayuda");
			
			// These two top-level commands share the Update handler also used by save, sync,
			// compact, backup and import items, so a single rule governs their enabled state.
			mcAppointments.Update += OnMenuButtonConnectUpdate;
			mcEdit.Update += OnMenuButtonConnectUpdate;

			// Add your own set of commands to the menu
			MenuControlNeedle.MenuCommands.AddRange(new MenuCommand[]{
				mcCalendar, mcAppointments, mcPatients, mcAdvanced, mcEdit, mcHelp});
				
			// The AddRange order above fixes the menu bar order; the helpers only fill each
			// command's dropdown, so calling them after AddRange is fine.
			MenuCreateCalendar(mcCalendar);
			
			MenuCreateAppointments(mcAppointments);
			
			MenuCreatePatient(mcPatients);

			MenuCreateAdvanced(mcAdvanced);
			
			MenuCreateEdit(mcEdit);
			
			MenuCreateAyuda(mcHelp);
		
			// Configurar la posición para menu
			MenuControlNeedle.Dock = DockStyle.Top;
			
			// Configurar los eventos del objeto
			MenuControlNeedle.Selected       += new CommandHandler(OnMenuButtonSelected);
			// Selected and Deselected fire as the pointer or keyboard moves across items; Update
			// handlers, not these, set each item's enabled state.
			MenuControlNeedle.Deselected     += new CommandHandler(OnMenuButtonDeselected);

			// Configurar la animación, puedes usar:
			//   Animate.Yes, Animate.No y Animate.System
			MenuControlNeedle.Animate        = Animate.Yes;

			// Añadir el menú a la forma
			this.Controls.Add(MenuControlNeedle);
			
			// Runs after the menu is attached to the form.
			NotifyText("needle", "Iniciando menu.");
		}
		
        /// <summary>
        /// Crea el menu de la consulta
        /// </summary>
        protected void MenuCreateCalendar(MenuCommand mc)
        {
			// Menu de calendario
			
			MenuCommand miDayCalendar = new MenuCommand("&Calendario de la consulta",
				imageMenuAction, 9, new EventHandler(OnMenuButtonCalendar_Click));
				
				
			// The numeric argument in these constructors is an index into the imageMenuAction
			// image list.
			mc.MenuCommands.Add(miDayCalendar);
			
			// Same caption, image and handlers as the first item of the appointments menu, so both
			// entries behave identically.
			MenuCommand miPlanning = new MenuCommand("&Diario de citas",
				imageMenuAction, 1, new EventHandler(OnMenuButtonAppointments_Click));
			miPlanning.Update += new EventHandler(OnMenuButtonAppointmentsUpdate);
			
			mc.MenuCommands.Add(miPlanning);
				
			// A caption of "-" produces a separator line instead of a command.
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miReport = new MenuCommand("&Informe de la consulta",
				imageMenuAction, 4, new EventHandler(OnMenuButtonReport_Click));
			// The Update handler is evaluated for the item each time its state needs refreshing,
			// letting it enable or disable the item.
			miReport.Update += new EventHandler(OnMenuButtonReportUpdate);
			mc.MenuCommands.Add(miReport);
				
				
			mc.MenuCommands.Add(new MenuCommand("-"));
				
				
			MenuCommand miCalendarUpdate = new MenuCommand("&Guardar calendario",
				imageMenuAction, 29, new EventHandler(OnMenuButtonCalendarUpdate_Click));
			// Saving the calendar shares the same enabled rule as the top-level appointments and
			// edit commands.
			miCalendarUpdate.Update += new EventHandler(OnMenuButtonConnectUpdate);
			mc.MenuCommands.Add(miCalendarUpdate);
				
				
			mc.MenuCommands.Add(new MenuCommand("-"));
				
			MenuCommand miProperties = new MenuCommand("&Propiedades",
				imageMenuAction, 6, new EventHandler(OnMenuButtonProperties_Click));
			miProperties.Update  += new EventHandler(OnMenuButtonPropertiesUpdate);
			mc.MenuCommands.Add(miProperties);
				
			mc.MenuCommands.Add(new MenuCommand("-"));


			// This constructor takes no image, so the item shows only its caption.
			MenuCommand miCalendarClose = new MenuCommand("&Cerrar", new EventHandler(OnMenuButtonCloseSelectedTab_Click));
			miCalendarClose.Update   += new EventHandler(OnMenuButtonCloseSelectedTabUpdate);
			mc.MenuCommands.Add(miCalendarClose);
				
			MenuCommand miCalendarCloseAll = new MenuCommand("Cerrar &todo", new EventHandler(OnMenuButtonCloseTabs_Click));
			miCalendarCloseAll.Update += new EventHandler(OnMenuButtonCloseTabsUpdate);
			mc.MenuCommands.Add(miCalendarCloseAll);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
				
			MenuCommand miCalendarSync = new MenuCommand("Sincroni&zar calendario",
				imageMenuAction, 24, new EventHandler(OnMenuButtonCalendarSync_Click));
			miCalendarSync.Update += new EventHandler(OnMenuButtonConnectUpdate);
			mc.MenuCommands.Add(miCalendarSync);
				
			MenuCommand miCalendarDefrag = new MenuCommand("Compactar calendario",
				imageMenuAction, 10, new EventHandler(OnMenuButtonCalendarDefragment_Click));
			miCalendarDefrag.Update += new EventHandler(OnMenuButtonConnectUpdate);
			mc.MenuCommands.Add(miCalendarDefrag);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
				
			MenuCommand miCalendarOpen = new MenuCommand("Abrir calendario...",
				imageMenuAction, 7, new EventHandler(OnMenuButtonCalendarOpen_Click));
			// The helper fills this item's own submenu before the item is added to the dropdown.
			MenuCreateCalendarSwitchTo(miCalendarOpen);
			mc.MenuCommands.Add(miCalendarOpen);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			// No click or Update handler is attached here, so this entry does nothing by itself
			// when selected.
			MenuCommand miCalendarBase = new MenuCommand("Seleccionar calendario",
				imageMenuAction, 7);
			mc.MenuCommands.Add(miCalendarBase);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miCalendarBackup = new MenuCommand("Guardar calendario como...",
				imageMenuAction, 29, new EventHandler(OnMenuButtonCalendarBackup_Click));
			// Backup is gated by the same Update handler as save, sync and compact.
			miCalendarBackup.Update  += new EventHandler(OnMenuButtonConnectUpdate);
			mc.MenuCommands.Add(miCalendarBackup);
				
			mc.MenuCommands.Add(new MenuCommand("-"));

			// Exit has no Update handler, so nothing in this code disables it.
			MenuCommand miExit = new MenuCommand("&Salir",
				imageMenuAction, 27, new EventHandler(OnMenuButtonExit_Click));
			mc.MenuCommands.Add(miExit);
        }
        
        /// <summary>
        /// Crea el menu de citas
        /// </summary>
        protected void MenuCreateAppointments(MenuCommand mc)
        {
			// Menu de citas del dia
			
			MenuCommand miPlanning = new MenuCommand("&Diario de citas",
				imageMenuAction, 1, new EventHandler(OnMenuButtonAppointments_Click));
			// Same Update handler as the calendar menu's copy of this item.
			miPlanning.Update += new EventHandler(OnMenuButtonAppointmentsUpdate);
			
			mc.MenuCommands.Add(miPlanning);
			
			// Menu de la consulta de citas
			
			MenuCommand miPlanningQuery = new MenuCommand("&Búsqueda de citas",
				imageMenuAction, 16, new EventHandler(OnMenuButtonAppointmentsQuery_Click));
				
			mc.MenuCommands.Add(miPlanningQuery);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
				
			MenuCommand miPlanningSave = new MenuCommand("&Guardar citas",
				imageMenuAction, 29, new EventHandler(OnMenuButtonAppointmentsSave_Click));
			// Saving all appointments has its own enable rule, separate from saving a single
			// appointment below.
			miPlanningSave.Update  += new EventHandler(OnMenuButtonAppointmentsSaveUpdate);
			
			mc.MenuCommands.Add(miPlanningSave);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miPlanningClose = new MenuCommand("&Cerrar citas", new EventHandler(OnMenuButtonAppointmentsCloseSelectedTab_Click));
			miPlanningClose.Update  += new EventHandler(OnMenuButtonAppointmentsCloseSelectedTabUpdate);
			
			mc.MenuCommands.Add(miPlanningClose);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miPlanningNew = new MenuCommand("&Nueva cita",
				imageMenuAction, 14, new EventHandler(OnMenuButtonAppointmentNew_Click));
			// New, edit, save and delete each have a dedicated Update handler, so they can be
			// enabled independently.
			miPlanningNew.Update  += new EventHandler(OnMenuButtonAppointmentNewUpdate);
			
			mc.MenuCommands.Add(miPlanningNew);
				
			MenuCommand miPlanningEdit = new MenuCommand("&Editar cita..",
				imageMenuAction, 31, new EventHandler(OnMenuButtonAppointmentEdit_Click));
			miPlanningEdit.Update += new EventHandler(OnMenuButtonAppointmentEditUpdate);
			mc.MenuCommands.Add(miPlanningEdit);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miPlanningSaveA = new MenuCommand("&Guardar cita",
				imageMenuAction, 29, new EventHandler(OnMenuButtonAppointmentSave_Click));
			miPlanningSaveA.Update  += new EventHandler(OnMenuButtonAppointmentSaveUpdate);
			mc.MenuCommands.Add(miPlanningSaveA);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miPlanningDelete = new MenuCommand("&Eliminar cita..",
				imageMenuAction, 13, new EventHandler(OnMenuButtonAppointmentDelete_Click));
			miPlanningDelete.Update  += new EventHandler(OnMenuButtonAppointmentDeleteUpdate);
			mc.MenuCommands.Add(miPlanningDelete);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miAppointmentsImport = new MenuCommand("Importar citas...",
				imageMenuAction, 34, new EventHandler(OnMenuButtonAppointmentsImport_Click));
			miAppointmentsImport.Update  += new EventHandler(OnMenuButtonConnectUpdate);
			mc.MenuCommands.Add(miAppointmentsImport);
			
			MenuCommand miAppointmentsExport = new MenuCommand("Exportar citas...",
				imageMenuAction, 35, new EventHandler(OnMenuButtonAppointmentsExport_Click));
			// Enabled is reset to true before the check, so the item turns back on as soon as
			// Patients stops being null.
			miAppointmentsExport.Update  += new EventHandler((object sender, System.EventArgs e) =>
			{
				((MenuCommand)sender).Enabled = true;
				if (Patients == null)
					((MenuCommand)sender).Enabled = false;
			});
			mc.MenuCommands.Add(miAppointmentsExport);
				
			mc.MenuCommands.Add(new MenuCommand("-"));
				
			// Closing a single appointment tab has its own handlers, distinct from closing the
			// appointments list above.
			MenuCommand miPlanningCloseA = new MenuCommand("&Cerrar cita", new EventHandler(OnMenuButtonAppointmentCloseSelectedTab_Click));
			miPlanningCloseA.Update  += new EventHandler(OnMenuButtonAppointmentCloseSelectedTabUpdate);
			mc.MenuCommands.Add(miPlanningCloseA);
				
        }

		/// <summary>
		/// Crea el menu de edición.
		/// </summary>
		protected void MenuCreateEdit(MenuCommand mc)
		{
			// Crear pantalla completa
			MenuCommand miScreenFull = new MenuCommand("&Pantalla completa",
				imageMenuAction, 20, new EventHandler(OnMenuButtonFullScreenTool_Click));
			// The full-screen item's Update handler can refresh its state each time the menu is
			// shown.
			miScreenFull.Update += new EventHandler(OnMenuButtonFullScreenToolUpdate);
			mc.MenuCommands.Add(miScreenFull);
			// Separador
			mc.MenuCommands.Add(new MenuCommand("-"));

			// Crear copiar
			MenuCommand miCopy = new MenuCommand("Copiar",
				imageMenuAction, 38, new EventHandler(OnMenuButtonCopy_Click));
			// Copy and paste each get their own Update rule, so paste can be disabled while copy
			// stays available.
			miCopy.Update  += new EventHandler(OnMenuButtonCopyUpdate);
			mc.MenuCommands.Add(miCopy);

			// Crear pegar
			MenuCommand miPaste = new MenuCommand("Pegar",
				imageMenuAction, 37, new EventHandler(OnMenuButtonPaste_Click));
			miPaste.Update  += new EventHandler(OnMenuButtonPasteUpdate);
			mc.MenuCommands.Add(miPaste);

			mc.MenuCommands.Add(new MenuCommand("-"));
			
			MenuCommand miAlign = new MenuCommand("Alinear menu");
			// The helper fills this item's submenu; the item itself has no click handler.
			MenuCreateAlign(miAlign);
			mc.MenuCommands.Add(miAlign);
			
			// These handlers run when the edit dropdown opens and closes, around the Update-driven
			// enabling of its items.
			mc.PopupStart += new CommandHandler(OnMenuButtonTabsStart);
			mc.PopupEnd += new CommandHandler(OnMenuButtonTabsEnd);
		}

		#endregion
    }
}
