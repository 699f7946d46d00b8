/*
 * Builds the main window's popup menus and keeps each item's Enabled or Checked state in step with
 * the form, as one part of the partial Needle class. Menu builders create MenuCommand items, give
 * them an image index into imageMenuAction and a click handler, attach Update handlers and add
 * them to the parent menu. The Update handlers work out the item state from client, Appointment,
 * Patient, the data collections and which pages tabControlNeedle holds or has selected. Close
 * handlers remove tab pages and then select a page further back, mostly the calendar page. The
 * calendar switch submenu lists database files and grows through the StorageContainer FileAdded
 * event, and the tab submenu is added by OnMenuButtonTabsStart and removed by OnMenuButtonTabsEnd.
 */
#region using...
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using needle.Appointments;
using needle.UI.Controls.Magic.Menu;
using needle.UI.Controls.Flat.Windows.Forms;
using needle.Services.CG.Storage;
using needle.Services.astra.Db4o.WindowsForms;
#endregion

namespace needle.UI
{
	partial class Needle
	{
		#region [MenuCreateAction]
		/// <summary>
		/// Fills the patient menu passed in. Items show in the order of the AddRange array, and "-"
		/// items are separators. Only new, edit, save, delete, close and export get Update handlers
		/// here, so query, import and Excel import keep the state they are created with.
		/// </summary>
		protected void MenuCreatePatient(MenuCommand mc)
		{
			MenuCommand mcPatientsQuery = new MenuCommand("&Búsqueda de pacientes", this.imageMenuAction, 16, new EventHandler(OnMenuButtonPatientsQuery_Click));			
			MenuCommand mcPatientesEmpty = new MenuCommand("-");
			MenuCommand mcPatientNew = new MenuCommand("&Nuevo paciente", this.imageMenuAction, 14, new EventHandler(OnMenuButtonPatientNew_Click));
			MenuCommand mcPatientEdit = new MenuCommand("&Editar paciente..", this.imageMenuAction, 31, new EventHandler(OnMenuButtonPatientEdit_Click));
			MenuCommand mcPatientSaveEmpty = new MenuCommand("-");
			MenuCommand mcPatientSave = new MenuCommand("&Guardar paciente", this.imageMenuAction, 29, new EventHandler(OnMenuButtonPatientSave_Click));
			MenuCommand mcPatientsEmpty = new MenuCommand("-");
			MenuCommand mcPatientDelete = new MenuCommand("&Eliminar paciente..", this.imageMenuAction, 13, new EventHandler(OnMenuButtonPatientDelete_Click));
			MenuCommand mcImportExportEmpty = new MenuCommand("-");
			MenuCommand mcPatientsImport = new MenuCommand("&Importar pacientes..", this.imageMenuAction, 34, new EventHandler(OnMenuButtonPatientsImport_Click));
			MenuCommand mcPatientsExport = new MenuCommand("&Exportar pacientes..", this.imageMenuAction, 35, new EventHandler(OnMenuButtonPatientsExport_Click));
			MenuCommand mcImportExportEmpty2 = new MenuCommand("-");
			MenuCommand mcPatientsExcelImport = new MenuCommand("&Importar pacientes de excel..", this.imageMenuAction, 35, new EventHandler(OnMenuButtonPatientsExcelImport_Click));
			MenuCommand mcRemoveEmpty = new MenuCommand("-");
			MenuCommand mcCloseSelectedTabPatient = new MenuCommand("&Cerrar paciente", new EventHandler(OnMenuButtonCloseSelectedTabPatient_Click));

			mcPatientNew.Update			+= new EventHandler(this.OnMenuButtonPatientNewUpdate);
			mcPatientEdit.Update		+= new EventHandler(this.OnMenuButtonPatientEditUpdate);
			mcPatientSave.Update		+= new EventHandler(this.OnMenuButtonPatientSaveUpdate);
			mcPatientDelete.Update		+= new EventHandler(this.OnMenuButtonPatientDeleteUpdate);
			mcCloseSelectedTabPatient.Update	+= new EventHandler(this.OnMenuButtonPatientCloseSelectedTabUpdate);
			// Export is set to enabled and then turned off when Patients is null, so it can only
			// be used while a patient collection is loaded.
			mcPatientsExport.Update += new EventHandler(delegate(object sender, EventArgs e)
			{
				MenuCommand mc2 = sender as MenuCommand;
				mc2.Enabled = true;
				if (this.Patients == null) { mc2.Enabled = false; }
			});

			mc.MenuCommands.AddRange(new MenuCommand[]{
				mcPatientsQuery, mcPatientesEmpty, 
				mcPatientNew, mcPatientEdit, mcPatientSaveEmpty, mcPatientSave, mcPatientsEmpty, mcPatientDelete,
				mcImportExportEmpty, mcPatientsImport, mcPatientsExport, mcImportExportEmpty2, mcPatientsExcelImport, mcRemoveEmpty, mcCloseSelectedTabPatient});
		}
		/// <summary>
		/// Fills the help menu. Seguridad and Generar share OnMenuButtonSecureUpdate, so
		/// Define.Options.Secure turns both on or off together.
		/// </summary>
		protected void MenuCreateAyuda(MenuCommand mc)
		{
			MenuCommand mcNeedleHelp =new MenuCommand("&Indice",this.imageMenuAction,33,new EventHandler(OnMenuButtonNeedleHelp_Click));
			MenuCommand mcSecureEmpty = new MenuCommand("-");
			MenuCommand mcSecure = new MenuCommand("&Seguridad", this.imageMenuAction, 32, new EventHandler(OnMenuButtonSecure_Click));
			MenuCommand mcSetupEmpty = new MenuCommand("-");
			MenuCommand mcSetup = new MenuCommand("&Opciones", this.imageMenuAction, 30, new EventHandler(OnMenuButtonSetup_Click));
			MenuCommand mcGenerate = new MenuCommand("&Generar...", this.imageMenuAction, 23, new EventHandler(OnMenuButtonGenerate_Click));
			MenuCommand mcAboutEmpty = new MenuCommand("-");
			MenuCommand mcAbout = new MenuCommand("&About..", new EventHandler(OnMenuButtonAbout_Click));

			mcSecure.Update += new EventHandler(this.OnMenuButtonSecureUpdate);
			mcGenerate.Update += new EventHandler(this.OnMenuButtonSecureUpdate);

			mc.MenuCommands.AddRange(new MenuCommand[] { mcNeedleHelp, mcSecureEmpty, mcSecure, mcSetupEmpty, mcSetup, mcGenerate, mcAboutEmpty, mcAbout });

		}
		/// <summary>
		/// Fills the advanced menu. Generar citas reuses OnMenuButtonGenerate_Click and image 23,
		/// so it starts the same action as Generar in the help menu. No item here gets an Update
		/// handler.
		/// </summary>
		protected void MenuCreateAdvanced(MenuCommand mc)
		{
			MenuCommand mcQueryAppointments = new MenuCommand("&Citas...", this.imageMenuAction, 1, new EventHandler(OnMenuButtonQueryAppointments_Click));
			MenuCommand mcQueryPatients = new MenuCommand("&Pacientes...", this.imageMenuAction, 16, new EventHandler(OnMenuButtonQueryPatients_Click));
			MenuCommand mcExplorer = new MenuCommand("&Esquema...", this.imageMenuAction, 25, new EventHandler(OnMenuButtonExplorer_Click));
			MenuCommand mcExplorerEmpty = new MenuCommand("-");
			MenuCommand mcGenerateAppointments = new MenuCommand("&Generar citas...", this.imageMenuAction, 23, new EventHandler(OnMenuButtonGenerate_Click));

			mc.MenuCommands.AddRange(new MenuCommand[] { mcQueryAppointments, mcQueryPatients, mcExplorer, mcExplorerEmpty, mcGenerateAppointments });
		}

		#region submenucreate
		/// <summary>
		/// Lists every "*.indb" file in the application folder whose name starts with "needle." as
		/// a switch target. The parent menu is stored so that files added later can be appended to
		/// the same list by storageContainer_FileAdded.
		/// </summary>
		protected void MenuCreateCalendarSwitchTo(MenuCommand mc)
		{
			// Stored before the container is created and FileAdded is hooked, so
			// storageContainer_FileAdded always has a menu to append to.
			this.menuCommandStorage = mc;
			// The container's pattern and the filter in the loop below both select the same files:
			// the ".indb" files in the application folder whose names start with "needle.".
			this.storageContainer = new StorageContainer(AppDomain.CurrentDomain.BaseDirectory, "needle.*.indb", this);
			this.storageContainer.FileAdded += new FileAddedEventHandler(this.storageContainer_FileAdded);

			MenuCommand cmc;
			// GetFiles returns full paths from the top folder only, so the menu text is reduced to
			// the file name below.
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.indb", SearchOption.TopDirectoryOnly))
			{
				// StartsWith is case-sensitive here, so a file named "Needle.a.indb" is not
				// listed.
				if (new FileInfo(file).Name.StartsWith("needle."))
				{
					cmc = new MenuCommand(
						new FileInfo(file).Name,
						new EventHandler(this.OnMenuButtonCalendarSwitchTo_Click)
						);
					// With no client the entry starts unchecked, and
					// OnMenuButtonCalendarSwitchToUpdate sets the check later. Here the full path
					// from GetFiles is compared with client.ToString().
					if (this.client != null)
					{
						cmc.Checked = (file == client.ToString());
					}
					cmc.Update += new EventHandler(this.OnMenuButtonCalendarSwitchToUpdate);
					mc.MenuCommands.Add(cmc);
				}
			}
		}
		protected void OnMenuButtonCalendarSwitchTo_Click(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			// The menu text is only the file name, so it is joined to the application folder to
			// rebuild the full path (BaseDirectory need not end with a separator).
			this.NeedleSwitchTo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mc.Text));
		}
		/// <summary>
		/// Compares the item text, which is a bare file name, with the name part of
		/// client.ToString(). For example, "needle.a.indb" is checked when client.ToString() is
		/// "C:\app\needle.a.indb". If client is null, Checked keeps its last value. Enabled is set
		/// to true every time.
		/// </summary>
		protected void OnMenuButtonCalendarSwitchToUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			if (this.client != null)
			{
				mc.Checked = (mc.Text == (new FileInfo(client.ToString()).Name));
			}
			mc.Enabled = true;
		}
		private StorageContainer storageContainer;
		/// <summary>
		/// Adds a menu entry for each file that the container reports. It goes into the menu stored
		/// by MenuCreateCalendarSwitchTo and uses the same click and update handlers as the entries
		/// listed at start-up. There is no "needle." name check here, so the container's pattern is
		/// the only filter.
		/// </summary>
		private void storageContainer_FileAdded(object sender, FileAddedEventArgs e)
		{
			MenuCommand cmc;

			cmc = new MenuCommand(
			e.m_managedFI.Name,
			new EventHandler(this.OnMenuButtonCalendarSwitchTo_Click)
			);

			if (this.client != null)
			{
				cmc.Checked = (cmc.Text == client.ToString());
			}
			cmc.Update += new EventHandler(this.OnMenuButtonCalendarSwitchToUpdate);

			this.menuCommandStorage.MenuCommands.Add(cmc);
		}

		/// <summary>
		/// Each alignment item docks MenuControlNeedle to one side. Its Update handler checks it
		/// only when Dock equals that side, so at most one item is checked, and none when Dock is
		/// Fill or None.
		/// </summary>
		protected void MenuCreateAlign(MenuCommand mc)
		{
			MenuCommand mcAlignLeft = new MenuCommand("Izquierda", new EventHandler(this.OnMenuButtonDockLeftSelected));
			MenuCommand mcAlignTop = new MenuCommand("Superior", new EventHandler(this.OnMenuButtonDockTopSelected));
			MenuCommand mcAlignRight = new MenuCommand("Derecha", new EventHandler(this.OnMenuButtonDockRightSelected));
			MenuCommand mcAlignBottom = new MenuCommand("Inferior", new EventHandler(this.OnMenuButtonDockBottomSelected));

			mcAlignLeft.Update += new EventHandler(this.OnMenuButtonDockLeftUpdate);
			mcAlignTop.Update += new EventHandler(this.OnMenuButtonDockTopUpdate);
			mcAlignRight.Update += new EventHandler(this.OnMenuButtonDockRightUpdate);
			mcAlignBottom.Update += new EventHandler(this.OnMenuButtonDockBottomUpdate);

			mc.MenuCommands.AddRange(new MenuCommand[] { mcAlignLeft, mcAlignTop, mcAlignRight, mcAlignBottom });

		}
		#endregion

		#endregion

		#region [MenuCreateEventHandler]
		#region [TOOLBAR && MENU FILE]
		/// <summary>
		/// Starts enabled, and each later check can only turn it off. The order therefore does not
		/// matter: it needs a client and any selected tab other than the calendar and the two query
		/// pages.
		/// </summary>
		protected void OnMenuButtonReportUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = true;
			if (this.client == null) { mc.Enabled = false; }
			if (this.tabControlNeedle.SelectedTab == this.tabPageCalendarAppointment) { mc.Enabled = false; }
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointmentsQuery) { mc.Enabled = false; }
			if (this.tabControlNeedle.SelectedTab == this.tabPagePatientsQuery) { mc.Enabled = false; }
		}
		/// <summary>
		/// Enabled exactly when a client exists.
		/// </summary>
		protected void OnMenuButtonConnectUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = true;
			if (this.client == null) { mc.Enabled = false; }
		}
		#endregion

	#region [TOOLBAR MENU HELP]
		/// <summary>
		/// Shows the item description in the status text with each '&amp;' mnemonic marker replaced
		/// by a space and a period added, so "&amp;Nuevo" becomes " Nuevo.". The deselect handler
		/// below clears the text again.
		/// </summary>
		protected void OnMenuButtonSelected(MenuCommand mc)
		{
			NotifyStatusText(mc.Description.Replace('&', ' ') + ".");
		}
		protected void OnMenuButtonDeselected(MenuCommand mc)
		{
			NotifyStatusText("");
		}
		#endregion

	#region [TOOLBAR MENU OPTIONS]
		protected void OnMenuButtonDockLeftSelected(Object sender, EventArgs e)
		{
			this.MenuControlNeedle.Dock = DockStyle.Left;
		}
		/// <summary>
		/// The four dock Update handlers each compare the current Dock with their own side, so the
		/// checks follow any change made by the select handlers.
		/// </summary>
		protected void OnMenuButtonDockLeftUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = (this.MenuControlNeedle.Dock == DockStyle.Left);
		}
		protected void OnMenuButtonDockTopSelected(Object sender, EventArgs e)
		{
			this.MenuControlNeedle.Dock = DockStyle.Top;
		}
		protected void OnMenuButtonDockTopUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = (this.MenuControlNeedle.Dock == DockStyle.Top);
		}
		protected void OnMenuButtonDockRightSelected(Object sender, EventArgs e)
		{
			this.MenuControlNeedle.Dock = DockStyle.Right;
		}
		protected void OnMenuButtonDockRightUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = (this.MenuControlNeedle.Dock == DockStyle.Right);
		}
		protected void OnMenuButtonDockBottomSelected(Object sender, EventArgs e)
		{
			this.MenuControlNeedle.Dock = DockStyle.Bottom;
		}
		protected void OnMenuButtonDockBottomUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = (this.MenuControlNeedle.Dock == DockStyle.Bottom);
		}
		#endregion

	#region [TOOLBAR MENU SYSTEM]
		protected void OnMenuButtonCopyUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = (this.dayCalendarAppointments.SelectedAppointment != null);
			mc.Enabled = (this.Appointment != null);
		}
		/// <summary>
		/// Paste is possible only on the appointments, appointment or patient page. Even there it
		/// needs serializable or text data on the clipboard.
		/// </summary>
		protected void OnMenuButtonPasteUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointments ||
				this.tabControlNeedle.SelectedTab == this.tabPageAppointment ||
				this.tabControlNeedle.SelectedTab == this.tabPagePatient)
			{
				mc.Enabled = (Clipboard.ContainsData(DataFormats.Serializable) || Clipboard.ContainsData(DataFormats.Text));
			}
		}
		/// <summary>
		/// Looks up the docking content by ContentProperties.Title and mirrors its Visible flag in
		/// the check mark.
		/// </summary>
		protected void OnMenuButtonPropertiesUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = (this.DockingManagerNeedle.Contents[this.ContentProperties.Title].Visible);
		}
		#endregion

	#region [TOOLBAR MENU VIEW]
		#region DOCKING
		protected void OnMenuButtonFullScreenToolUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = this.fullScreen;
		}
		#endregion

		#region CALENDAR
		#endregion
		#endregion

	#region [TOOLBAR MENU PATIENT]
		#endregion
		#region [TOOLBAR MENU HELP]
		/// <summary>
		/// Shared by the Seguridad and Generar items, so both depend on the same option.
		/// </summary>
		protected void OnMenuButtonSecureUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = Define.Options.Secure;
		}
		#endregion

	#region [TOOLBAR MENU APPOINTMENT & PATIENT]
		/// <summary>
		/// Disabled when no appointment is selected in the month calendar. Otherwise it is enabled,
		/// unless the appointments page is open and is the selected one. For example, with two
		/// selections and the page open behind another tab, it stays enabled.
		/// </summary>
		protected void OnMenuButtonAppointmentsUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.monthCalendarAppointment.SelectedAppointments.Count > 0)
			{
				mc.Enabled = true;
				if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointments))
				{
					mc.Enabled = false;
					if (this.tabControlNeedle.SelectedTab != this.tabPageAppointments)
					{
						mc.Enabled = true;
					}
				}
			}
		}
		/// <summary>
		/// Same rule as OnMenuButtonAppointmentsUpdate but for the single appointment page, with an
		/// early return that keeps the item disabled when there is no client.
		/// </summary>
		protected void OnMenuButtonAppointmentUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.client == null)
			{
				mc.Enabled = false;
				return;
			}
			if (this.monthCalendarAppointment.SelectedAppointments.Count > 0)
			{
				mc.Enabled = true;
				if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointment))
				{
					mc.Enabled = false;
					if (this.tabControlNeedle.SelectedTab != this.tabPageAppointment)
					{
						mc.Enabled = true;
					}
				}
			}
		}
		/// <summary>
		/// Disabled without an Appointments collection and whenever the appointment page is
		/// present, selected or not. A new appointment therefore cannot be started while one is
		/// open.
		/// </summary>
		protected void OnMenuButtonAppointmentNewUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = true;
			if (this.Appointments == null) { mc.Enabled = false; }
			if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointment)) { mc.Enabled = false; }
		}
		/// <summary>
		/// Same rule for patients: it needs Patients, and the patient page must not be present.
		/// </summary>
		protected void OnMenuButtonPatientNewUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = true;
			if (this.Patients == null) { mc.Enabled = false; }
			if (this.tabControlNeedle.TabPages.Contains(this.tabPagePatient)) { mc.Enabled = false; }
		}
		/// <summary>
		/// Needs a current Appointment. The last check wins, so it is disabled while the
		/// appointment page itself is selected.
		/// </summary>
		protected void OnMenuButtonAppointmentEditUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.Appointment != null) { mc.Enabled = true; }
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointment) { mc.Enabled = false; }
		}
		/// <summary>
		/// Each check can only turn the item on. It is enabled with a current Appointment, and also
		/// whenever the appointments or appointment page is selected, even with no Appointment.
		/// </summary>
		protected void OnMenuButtonAppointmentDeleteUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.Appointment != null) { mc.Enabled = true; }
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointments ||
				this.tabControlNeedle.SelectedTab == this.tabPageAppointment)
			{
				mc.Enabled = true;
			}
		}
		/// <summary>
		/// Enabled only while the appointments list page is selected.
		/// </summary>
		protected void OnMenuButtonAppointmentsSaveUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointments) { mc.Enabled = true; }
		}
		/// <summary>
		/// Enabled with a current Appointment or while the appointment page is selected.
		/// </summary>
		protected void OnMenuButtonAppointmentSaveUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.Appointment != null) { mc.Enabled = true; }
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointment) { mc.Enabled = true; }
		}
		/// <summary>
		/// Needs a current Patient and is turned off again while the patient page is selected.
		/// </summary>
		protected void OnMenuButtonPatientEditUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.Patient != null) { mc.Enabled = true; }
			if (this.tabControlNeedle.SelectedTab == this.tabPagePatient) { mc.Enabled = false; }
		}
		/// <summary>
		/// Any one of these turns it on: the current appointment has a patient, a Patient is set,
		/// or the patient page is selected.
		/// </summary>
		protected void OnMenuButtonPatientDeleteUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.Appointment != null)
				if (this.Appointment.Patient != null) 
					mc.Enabled = true;
			if (this.Patient != null) { mc.Enabled = true; }
			if (this.tabControlNeedle.SelectedTab == this.tabPagePatient) { mc.Enabled = true; }
		}
		protected void OnMenuButtonPatientSaveUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.Patient != null) { mc.Enabled = true; }
			if (this.tabControlNeedle.SelectedTab == this.tabPagePatient) { mc.Enabled = true; }
		}
		/// <summary>
		/// Disabled on the calendar page. On any other page it is enabled only if more than one
		/// page is open, so a lone non-calendar page cannot be closed.
		/// </summary>
		protected void OnMenuButtonCloseSelectedTabUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			if (this.tabControlNeedle.SelectedTab != this.tabPageCalendarAppointment)
			{
				mc.Enabled = this.tabControlNeedle.TabPages.Count > 1;
				return;
			}
			mc.Enabled = false;
		}
		protected void OnMenuButtonCloseSelectedTab_Click(Object sender, EventArgs e)
		{
			if (this.tabControlNeedle.SelectedTab != this.tabPageCalendarAppointment)
			{
				// Clears the appointment, and then the patient, before the tab is removed. Clearing
				// the appointment already takes its tab away, and SelectedTab changes once the page
				// is gone, so the page to close is kept first.
				var selected = this.tabControlNeedle.SelectedTab;
				if (this.tabControlNeedle.SelectedTab == this.tabPageAppointment)
				{
					NeedleAppointmentRefresh(null);
				}
				if (this.tabControlNeedle.SelectedTab == this.tabPageAppointment ||
					this.tabControlNeedle.SelectedTab == this.tabPagePatient)
				{
					NeedlePatientRefresh(null);
				}
				this.tabControlNeedle.TabPages.Remove(selected);
			}
			// Runs in both branches, so the calendar page ends up selected even when it already
			// was.
			this.tabControlNeedle.SelectedTab = this.tabPageCalendarAppointment;
		}
		/// <summary>
		/// Enabled when more than one page is open and the appointments page is among them, whether
		/// or not it is selected.
		/// </summary>
		protected void OnMenuButtonAppointmentsCloseSelectedTabUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.tabControlNeedle.TabPages.Count > 1)
			{
				if (this.tabControlNeedle.SelectedTab == this.tabPageAppointments) { mc.Enabled = true; }
				if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointments)) { mc.Enabled = true; }
			}
		}
		/// <summary>
		/// Removes the appointments page if it is open, whichever page is selected, and then
		/// returns to the calendar.
		/// </summary>
		protected void OnMenuButtonAppointmentsCloseSelectedTab_Click(Object sender, EventArgs e)
		{
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointments)
			{
				this.tabControlNeedle.TabPages.Remove(this.tabControlNeedle.SelectedTab);
			}
			else if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointments))
			{
				this.tabControlNeedle.TabPages.Remove(this.tabPageAppointments);
			}
			this.tabControlNeedle.SelectedTab = this.tabPageCalendarAppointment;
		}
		/// <summary>
		/// Enabled exactly when the appointment page is present.
		/// </summary>
		protected void OnMenuButtonAppointmentCloseSelectedTabUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointment)) { mc.Enabled = true; }
		}
		/// <summary>
		/// Enabled exactly when the patient page is present.
		/// </summary>
		protected void OnMenuButtonPatientCloseSelectedTabUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = false;
			if (this.tabControlNeedle.TabPages.Contains(this.tabPagePatient)) { mc.Enabled = true; }
		}
		/// <summary>
		/// After the appointment page is removed, selection falls back to the appointments list if
		/// it is open, otherwise to the calendar.
		/// </summary>
		protected void OnMenuButtonAppointmentCloseSelectedTab_Click(Object sender, EventArgs e)
		{
			if (this.tabControlNeedle.SelectedTab == this.tabPageAppointment)
			{
				this.tabControlNeedle.TabPages.Remove(this.tabControlNeedle.SelectedTab);
			}
			else if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointment))
			{
				this.tabControlNeedle.TabPages.Remove(this.tabPageAppointment);
			}
			if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointments))
			{
				this.tabControlNeedle.SelectedTab = this.tabPageAppointments;
				return;
			}
			this.tabControlNeedle.SelectedTab = this.tabPageCalendarAppointment;
		}
		/// <summary>
		/// After the patient page is removed, selection falls back to the appointment page if it is
		/// open, otherwise to the calendar.
		/// </summary>
		protected void OnMenuButtonCloseSelectedTabPatient_Click(Object sender, EventArgs e)
		{
			if (this.tabControlNeedle.SelectedTab == this.tabPagePatient)
			{
				this.tabControlNeedle.TabPages.Remove(this.tabControlNeedle.SelectedTab);

			}
			else if (this.tabControlNeedle.TabPages.Contains(this.tabPagePatient))
			{
				this.tabControlNeedle.TabPages.Remove(this.tabPagePatient);
			}
			if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointment))
			{
				this.tabControlNeedle.SelectedTab = this.tabPageAppointment;
				return;
			}
			this.tabControlNeedle.SelectedTab = this.tabPageCalendarAppointment;
		}
		#endregion

		#region [TOOLBAR MENU VIEW TABS]
		/// <summary>
		/// Enabled when any page besides one is open.
		/// </summary>
		protected void OnMenuButtonCloseTabsUpdate(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Enabled = (this.tabControlNeedle.TabPages.Count > 1);
		}
		protected void OnMenuButtonCloseTabs_Click(Object sender, EventArgs e)
		{
			if (this.tabControlNeedle != null)
			{
				// The tab selected before the pages go decides what is released: the patient for
				// the appointment or patient tab, and the appointment for the appointment tab.
				needle.UI.Controls.Flat.Windows.Forms.TabPage selected = this.tabControlNeedle.SelectedTab;
				// Each removal is guarded by Contains. The calendar page is never removed, so it
				// can be selected at the end.
				if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointmentsQuery))
				{
					this.tabControlNeedle.TabPages.Remove(this.tabPageAppointmentsQuery);
				}
				if (this.tabControlNeedle.TabPages.Contains(this.tabPagePatientsQuery))
				{
					this.tabControlNeedle.TabPages.Remove(this.tabPagePatientsQuery);
				}
				if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointments))
				{
					this.tabControlNeedle.TabPages.Remove(this.tabPageAppointments);
				}
				if (this.tabControlNeedle.TabPages.Contains(this.tabPageAppointment))
				{
					this.tabControlNeedle.TabPages.Remove(this.tabPageAppointment);
				}
				if (this.tabControlNeedle.TabPages.Contains(this.tabPagePatient))
				{
					this.tabControlNeedle.TabPages.Remove(this.tabPagePatient);
				}
				// The pages are already gone when these run. The patient is cleared before the
				// appointment, the reverse of OnMenuButtonCloseSelectedTab_Click.
				if (selected == this.tabPageAppointment ||
					selected == this.tabPagePatient)
				{
					NeedlePatientRefresh(null);
				}
				if (selected == this.tabPageAppointment)
				{
					NeedleAppointmentRefresh(null);
				}
				this.tabControlNeedle.SelectedTab = this.tabPageCalendarAppointment;
			}
		}
		#region submenu
		/// <summary>
		/// Does nothing with one page or none. Otherwise it appends a separator and a "Contenido"
		/// submenu with one entry per open page, titled by the page Title and checked for the
		/// selected page. menuCommandTabs is kept so OnMenuButtonTabsEnd can clear it.
		/// </summary>
		protected void OnMenuButtonTabsStart(MenuCommand mc)
		{
			if (this.tabControlNeedle.TabPages.Count > 1)
			{
				mc.MenuCommands.Add(new MenuCommand("-"));
				menuCommandTabs = mc.MenuCommands.Add(new MenuCommand("Contenido"));
				MenuCommand mcTab;
				foreach (needle.UI.Controls.Flat.Windows.Forms.TabPage tp in this.tabControlNeedle.TabPages)
				{
					mcTab = new MenuCommand(tp.Title);
					mcTab.Checked = (this.tabControlNeedle.SelectedTab == tp);
					if (tp.Icon != null)
					{
						// The menu image is a bitmap of the tab icon.
						mcTab.Image = tp.Icon.ToBitmap();
					}
					mcTab.Click += new EventHandler(OnMenuButtonTabPageSelect);
					menuCommandTabs.MenuCommands.Add(mcTab);
				}
			}
		}
		protected void OnMenuButtonTabsEnd(MenuCommand mc)
		{
			// With fewer than six entries nothing is removed, not even the tab submenu entries.
			int nCount = mc.MenuCommands.Count;
			if (nCount >= 6)
			{
				if (menuCommandTabs != null)
				{
					menuCommandTabs.MenuCommands.Clear();
				}
				// Runs nCount - 6 times and always removes at index 6, so every entry after the
				// six fixed ones shifts down and is removed in turn. When nCount is 6 the loop
				// body never runs and only the tab submenu is cleared.
				for (int i = 6; i < nCount; i++)
				{
					mc.MenuCommands.RemoveAt(6);
				}
			}
		}
		#endregion
		/// <summary>
		/// The checked entry is the page already shown, so it is ignored. Any other entry selects
		/// the page whose title matches the menu text, through the TabPages string indexer.
		/// </summary>
		protected void OnMenuButtonTabPageSelect(Object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			if (!mc.Checked)
				this.tabControlNeedle.SelectedTab = this.tabControlNeedle.TabPages[mc.Text];
		}
		#endregion 
		#endregion

	#region [RELEASE]
		/// <summary>
		/// Unbinds the appointments grid and drops the binding list reference. It also clears the
		/// shared propertyGrid bindings and selection, which QueryPatientsRelease clears as well,
		/// so releasing either query empties the property grid.
		/// </summary>
		private void QueryAppointmentsRelease()
		{
			this.dataGridViewAppointments.DataSource = null;
			this.propertyGrid.DataBindings.Clear();
			this.propertyGrid.SelectedObject = null;
			this.bindingListAppointments = null;
		}
		private void QueryPatientsRelease()
		{
			this.dataGridViewPatients.DataSource = null;
			this.propertyGrid.DataBindings.Clear();
			this.propertyGrid.SelectedObject = null;
			this.bindingListPatients = null;
		}
		#endregion

	}
}
