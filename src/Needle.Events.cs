/*
 * Event handlers and helper routines of the main form. One handler builds a Word report from
 * whichever tab is showing. Others delete an appointment or patient and then release and rebuild
 * the cached views, confirm exit, close tab pages and dispose them, copy and paste appointments
 * through the clipboard, and toggle a full-screen mode that remembers which docked panels were
 * visible. The report handler reads shared form state (Patient, Appointment, Patients,
 * Appointments and the selected tab) to choose its content. NeedleAppointmentRefresh is the path
 * taken when an appointment becomes current: it stores it, refreshes it through the client, syncs
 * the editing controls and colours, then updates the patient view and status message.
 */
namespace needle.UI
{
   using Gios = needle.Services.Gios;

   public partial class Needle : System.Windows.Forms.Form
   {
      #region "UI"

      #region "UI Events Handlers."

      #region "UI Events Handlers - Comics"

      #region "Comics/Generate report"

      /// <summary>
      /// Builds a borderless table. Row 0 holds the logo and the practice heading, row 2 holds
      /// content chosen by the selected tab, and row 3 holds a signature block. The table is then
      /// written into the document, a page header and footer are added, and the result is saved as
      /// a .doc in the application's base directory. That file is then opened through the shell.
      /// The file name carries only the current year and month name, so every report made in the
      /// same month uses the same path.
      /// </summary>
      private void OnMenuButtonReport_Click(object sender, System.EventArgs e)
      {
         string cFileName;
         Gios.Word.WordDocument oDocument;

         oDocument = new Gios.Word.WordDocument(Gios.Word.WordDocumentFormat.A4);
         var oFont1 = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
         var oFont2 = new System.Drawing.Font("Microsoft Sans Serif", 8, System.Drawing.FontStyle.Regular);

         oDocument.SetFont(oFont1);
         oDocument.SetTextAlign(Gios.Word.WordTextAlign.Left);

         // Four rows and four columns, matching the four widths set next and the Rows[0] to
         // Rows[3] indexing below.
         Gios.Word.WordTable oTable = oDocument.NewTable(oFont2, System.Drawing.Color.Black, 4, 4, 0);

         // Columns 0 and 1 (37 + 7) are merged for the logo, and column 2 (57) carries the heading
         // text. Column 3 is left as a narrow margin.
         oTable.SetColumnsWidth(37, 7, 57, 7);
         // A transparent colour with zero width on all four sides hides every cell border, so the
         // table only lays the page out.
         foreach (Gios.Word.WordCell oWordCell in oTable.Cells)
         {
            oWordCell.SetBorders(System.Drawing.Color.Transparent, 0, true, true, true, true);
         }

         oTable.SetContentAlignment(System.Drawing.ContentAlignment.MiddleCenter);
         oTable.SetFont(new System.Drawing.Font("Microsoft Sans Serif", 8, System.Drawing.FontStyle.Regular));


         // Row 0 is made tall enough to hold the logo image placed below.
         oTable.Rows[0].SetRowHeight(220);

         // Merging columns 0 and 1 leaves column 2 free for the heading and address lines written
         // next.
         oTable.Rows[0][0].ColSpan = 2;
         oTable.Rows[0][0].SetContentAlignment(System.Drawing.ContentAlignment.TopLeft);
         oTable.Rows[0][0].PutImage("needle_logo.png", 177);

         oTable.Rows[0][2].SetCellPadding(10);
         oTable.Rows[0][2].SetContentAlignment(System.Drawing.ContentAlignment.MiddleCenter);
         oTable.Rows[0][2].SetFont(new System.Drawing.Font("Microsoft Sans Serif", 16, System.Drawing.FontStyle.Regular));
         oTable.Rows[0][2].WriteLine("Acupuntura Oriental");
         oTable.Rows[0][2].SetFont(new System.Drawing.Font("Bodoni MT", 12, System.Drawing.FontStyle.Regular));
         oTable.Rows[0][2].WriteLine("Calle Ejemplo, 1-1 A");
         oTable.Rows[0][2].SetFont(new System.Drawing.Font("Bodoni MT", 12, System.Drawing.FontStyle.Regular));
         oTable.Rows[0][2].Write("Santa Cruz de Tenerife.");
         oTable.Rows[0][2].Write(" Teléfono 922000000");

         // Row 1 is merged but nothing is written to it, so it only adds space between the heading
         // and the body.
         oTable.Rows[1][0].ColSpan = 2;
         {
            // The signature cell is declared once in this block, so each tab branch below can
            // append its closing lines to the same cell in row 3, spanning three columns.
            Gios.Word.WordCell oWordCell = oTable.Rows[3][0];
            oWordCell.ColSpan = 3;
            oWordCell.SetFont(oFont2);
            oWordCell.SetContentAlignment(System.Drawing.ContentAlignment.TopLeft);

            // The tab tests are separate ifs, not else-if. Each one checks its own tab and cached
            // object. If none matches, or its object is null, rows 2 and 3 stay empty and the
            // saved report holds only the heading.
            if ((tabControlNeedle.SelectedTab == tabPagePatient) && (Patient != null))
            {
               oTable.Rows[2][0].ColSpan = 3;
               oTable.Rows[2][0].SetContentAlignment(System.Drawing.ContentAlignment.MiddleLeft);
               oTable.Rows[2][0].SetFont(new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Regular));
               oTable.Rows[2][0].Write(Patient.CODE);
               oTable.Rows[2][0].Write(" " + Patient.Name);
               oTable.Rows[2][0].WriteLine();
               oTable.Rows[2][0].Write(Patient.Address + ".");
               oTable.Rows[2][0].Write(" Teléfono " + Patient.Phone);
               oTable.Rows[2][0].WriteLine();
               oTable.Rows[2][0].WriteLine();
               oTable.Rows[2][0].WriteLine(Patient.Text + ".");

               // The closing block is aligned bottom-right: a blank line, today's long date,
               // another blank, then the signer line and the tax-id line. The same sequence is
               // repeated in every branch.
               oWordCell.SetContentAlignment(System.Drawing.ContentAlignment.BottomRight);
               oWordCell.SetFont(oFont2);
               oWordCell.WriteLine();
               oWordCell.WriteLine(System.DateTime.Today.ToLongDateString() + ".");
               oWordCell.WriteLine();
               oWordCell.WriteLine("Min-Jae Park .");
               oWordCell.WriteLine("N.I.F. 00000000-T ");
            }

            // For one appointment, the patient name (if set) goes first in the larger bold font.
            // The time range and the appointment text follow in the small font.
            if ((tabControlNeedle.SelectedTab == tabPageAppointment) && (Appointment != null))
            {
               oTable.Rows[2][0].ColSpan = 3;
               oTable.Rows[2][0].SetContentAlignment(System.Drawing.ContentAlignment.MiddleLeft);
               oTable.Rows[2][0].SetFont(oFont1);
               if (Appointment.Patient != null)
               {
                  oTable.Rows[2][0].WriteLine(Appointment.Patient.Name + ".");
               }

               oTable.Rows[2][0].SetContentAlignment(System.Drawing.ContentAlignment.TopLeft);
               oTable.Rows[2][0].SetFont(oFont2);
               oTable.Rows[2][0].WriteLine("Cita desde las " + Appointment.StartDate.ToShortTimeString() + " hasta las " + Appointment.EndDate.ToShortTimeString() + ".");
               oTable.Rows[2][0].WriteLine();
               oTable.Rows[2][0].WriteLine(Appointment.String + ".");

               oWordCell.SetContentAlignment(System.Drawing.ContentAlignment.BottomRight);
               oWordCell.SetFont(oFont2);
               oWordCell.WriteLine();
               oWordCell.WriteLine(System.DateTime.Today.ToLongDateString() + ".");
               oWordCell.WriteLine();
               oWordCell.WriteLine("Min-Jae Park .");
               oWordCell.WriteLine("N.I.F. 00000000-T ");
            }

            // One block is written per patient in the query result, in the same layout as the
            // single-patient branch. Null entries in the list are skipped.
            if ((tabControlNeedle.SelectedTab == tabPagePatientsQuery) && (Patients != null))
            {
               oTable.Rows[2][0].ColSpan = 3;
               oTable.Rows[2][0].SetContentAlignment(System.Drawing.ContentAlignment.MiddleLeft);
               oTable.Rows[2][0].SetFont(new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Regular));
               foreach (Appointments.IPatient oPatient in Patients)
               {
                  if (oPatient != null)
                  {
                     oTable.Rows[2][0].Write(oPatient.CODE);
                     oTable.Rows[2][0].Write(" " + oPatient.Name);
                     oTable.Rows[2][0].WriteLine();
                     oTable.Rows[2][0].Write(oPatient.Address + ".");
                     oTable.Rows[2][0].Write(" Teléfono " + oPatient.Phone);
                     oTable.Rows[2][0].WriteLine();
                     oTable.Rows[2][0].WriteLine();
                     oTable.Rows[2][0].WriteLine(oPatient.Text + ".");
                  }
               }

               oWordCell.SetContentAlignment(System.Drawing.ContentAlignment.BottomRight);
               oWordCell.SetFont(oFont2);
               oWordCell.WriteLine();
               oWordCell.WriteLine(System.DateTime.Today.ToLongDateString() + ".");
               oWordCell.WriteLine();
               oWordCell.WriteLine("Min-Jae Park .");
               oWordCell.WriteLine("N.I.F. 00000000-T ");
            }

            // The appointments tab and the appointment query tab share one listing format, both
            // drawing on the same Appointments collection.
            if ((tabControlNeedle.SelectedTab == tabPageAppointments) || (tabControlNeedle.SelectedTab == tabPageAppointmentsQuery))
            {
               if (Appointments != null)
               {
                  oTable.Rows[2][0].ColSpan = 3;
                  oTable.Rows[2][0].SetContentAlignment(System.Drawing.ContentAlignment.TopLeft);
                  oTable.Rows[2][0].SetFont(oFont2);
                  // Each appointment gives its text line, then a line with the patient name (only
                  // when a patient is linked) followed by the date and the start and end times,
                  // then a blank line.
                  foreach (Appointments.IAppointment oAppointment in Appointments)
                  {
                     oTable.Rows[2][0].WriteLine(oAppointment.String + ".");
                     if (oAppointment.Patient != null)
                     {
                        oTable.Rows[2][0].Write(oAppointment.Patient.Name + ".");
                     }
                     oTable.Rows[2][0].Write(" Cita para el " + oAppointment.Date.ToLongDateString() + " entre las " + oAppointment.StartDate.ToLongTimeString() + " y las " + oAppointment.EndDate.ToLongTimeString() + ".");
                     oTable.Rows[2][0].WriteLine();
                     oTable.Rows[2][0].WriteLine();
                  }

                  // The appointment count is written into the signature cell ahead of the date.
                  // For example, three listed appointments add a line reading "3" plus the suffix.
                  oWordCell.WriteLine();
                  oWordCell.WriteLine(Appointments.Count + " citas.");

                  oWordCell.SetContentAlignment(System.Drawing.ContentAlignment.BottomRight);
                  oWordCell.SetFont(oFont2);
                  oWordCell.WriteLine();
                  oWordCell.WriteLine(System.DateTime.Today.ToLongDateString() + ".");
                  oWordCell.WriteLine();
                  oWordCell.WriteLine("Min-Jae Park .");
                  oWordCell.WriteLine("N.I.F. 00000000-T.");
               }
            }

            // On the calendar tab the handler returns here, before the table is saved. No file is
            // written or opened in that case.
            if (tabControlNeedle.SelectedTab == tabPageCalendarAppointment)
            {
               return;
            }

         }

         // Only at this point does the filled table become part of the document, so every cell
         // must be complete before this call.
         oTable.SaveToDocument(10000, 0);

         // Page numbering is switched on, and the header text is written between HeaderStart and
         // HeaderEnd. The footer below uses the same Start/End bracketing.
         oDocument.SetPageNumbering(1);
         oDocument.HeaderStart();
         oDocument.SetTextAlign(Gios.Word.WordTextAlign.Center);
         oDocument.SetFont(new System.Drawing.Font("Segoe UI", 7, System.Drawing.FontStyle.Regular));
         oDocument.Write("Needle 2007 ");
         oDocument.WriteLine();
         oDocument.HeaderEnd();

         oDocument.FooterStart();
         oDocument.SetTextAlign(Gios.Word.WordTextAlign.Center);
         oDocument.SetFont(new System.Drawing.Font("Segoe UI", 7, System.Drawing.FontStyle.Regular));
         oDocument.Write("Needle 2007 ");
         oDocument.FooterEnd();

         // The name is built from the base directory, the current year and the full month name
         // from the current culture, e.g. needle.<year>.<month>.doc.
         cFileName= System.AppDomain.CurrentDomain.BaseDirectory
                    +  "needle."
                    + System.DateTime.Now.Year + "."
                    + System.DateTime.Now.ToString("MMMM") + ".doc";
         oDocument.SaveToFile(cFileName);

         // Opening the path through the shell launches whichever application is associated with
         // .doc files.
         System.Diagnostics.Process.Start(cFileName);
      }

      /// <summary>
      /// Returns an n_Rows by n_Columns grid. For every appointment selected in the month calendar,
      /// every cell is increased by the number of appointments on that appointment's date. For
      /// example, two selected appointments on a day holding three appointments give 3 + 3 = 6 in
      /// each cell. With no selection, the grid stays all zeros.
      /// </summary>
      private double[,] AddData(int n_Rows, int n_Columns)
      {
         double[,] oData = new double[n_Rows, n_Columns];

         if (monthCalendarAppointment.SelectedAppointments.Count > 0)
            foreach (Appointments.IAppointment oAppointment in monthCalendarAppointment.SelectedAppointments)
            {
               for (int column = 0; column < n_Columns; column++)
               {
                  System.Collections.Generic.IList<Appointments.IAppointment> oAppointments
                     = monthCalendarAppointment.GetAppointmentInfo(oAppointment.Date);

                  for (int row = 0; row < n_Rows; row++)
                  {
                     foreach (Appointments.IAppointment oAppointmentInDay in oAppointments)
                     {
                        oData[row, column] += 1;
                     }
                  }
               }
            }

         return oData;
      }
      #endregion

      #endregion

      #region "UI Events Handlers-Appointment."

      /// <summary>
      /// Deletes the current appointment first. The release calls then drop the cached appointment,
      /// appointment list and patient list, and the refresh comes last so it rebuilds from the
      /// calendar's current selection.
      /// </summary>
      private void OnMenuButtonAppointmentDelete_Click(object sender, System.EventArgs e)
      {
         NeedleAppointmentDelete();
         NeedleAppointmentRelease();
         NeedleAppointmentsRelease();
         NeedlePatientsRelease();
         NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
      }
      #endregion

      #region "UI Events Handlers-Patient."

      /// <summary>
      /// Same sequence as the appointment delete, but for the current patient. It also rebuilds the
      /// patient auto-complete list at the end, after the caches are refreshed.
      /// </summary>
      private void OnMenuButtonPatientDelete_Click(object sender, System.EventArgs e)
      {
         NeedlePatientDelete();
         NeedlePatientRelease();
         NeedleAppointmentsRelease();
         NeedlePatientsRelease();
         NeedleAppointmentsRefresh(monthCalendarAppointment.SelectedAppointments);
         NeedlePatientsAutoComplete();
      }
      #endregion

      #region "UI Events Handlers-Exit."

      /// <summary>
      /// Asks a Yes/No question in the styled message box, with Yes as the default button. Only a
      /// Yes answer reaches NeedleQuit, and No leaves the form open.
      /// </summary>
      private void OnMenuButtonExit_Click(object sender, System.EventArgs e)
      {
         if
         (System.Windows.Forms.DialogResult.Yes ==
           needle.UI.Controls.Flat.Windows.Forms.MessageBox.Show
           (this,
           "Desea salir?",
           "Needle",
           System.Windows.Forms.MessageBoxButtons.YesNo,
           System.Windows.Forms.MessageBoxIcon.Question,
           System.Windows.Forms.MessageBoxDefaultButton.Button1,
           styleGuideNeedle)
         )
         {
            NeedleQuit();
         }
      }
      #endregion

      #region "UI Events Handlers-Search lists."

      /// <summary>
      /// Handler is wired to the search-list button and currently does nothing.
      /// </summary>
      private void OnRibbonMenuButtonSearchList_Click(object sender, System.EventArgs e)
      {
      }
      #endregion

      #region "UI Events Handlers-Image."

      /// <summary>
      /// Takes the cursor position in screen coordinates and converts it to this form's client
      /// coordinates, not the picture box's. The right button shows the image popup at that point.
      /// The left button opens the appointment editor.
      /// </summary>
      private void OnPictureBoxAppointment_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         System.Drawing.Point oPoint = PointToClient
         (new System.Drawing.Point
           (System.Windows.Forms.Control.MousePosition.X,
            System.Windows.Forms.Control.MousePosition.Y)
         );

         if (e.Button == System.Windows.Forms.MouseButtons.Right)
         {
            imageListPopupAppointment.Show(oPoint.X, oPoint.Y);
         }
         if (e.Button == System.Windows.Forms.MouseButtons.Left)
         {
            OnMenuButtonAppointmentEdit_Click(this, e);
         }
      }

      /// <summary>
      /// Only the left button reacts, opening the patient editor. Other buttons are ignored.
      /// </summary>
      private void OnPictureBoxPatient_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (e.Button == System.Windows.Forms.MouseButtons.Left)
         {
            OnMenuButtonPatientEdit_Click(this, e);
         }
      }

      /// <summary>
      /// A left click opens the same appointment editor as the single-appointment picture box.
      /// </summary>
      private void OnPictureBoxAppointments_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (e.Button == System.Windows.Forms.MouseButtons.Left)
         {
            OnMenuButtonAppointmentEdit_Click(this, e);
         }
      }


      /// <summary>
      /// A left click opens the appointments view, passing the original sender through.
      /// </summary>
      private void OnPictureBoxCalendar_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (e.Button == System.Windows.Forms.MouseButtons.Left)
         {
            OnMenuButtonAppointments_Click(sender, e);
         }
      }

      #endregion

      #region "UI Events Handlers - TabControl."

      /// <summary>
      /// Dispatches on the Name of the tab being closed. Each case releases that tab's cached data
      /// (except the appointments diary), removes the page if the control still holds it, disposes
      /// it, and nulls the field so the page can be created again later. Names with no case, such
      /// as the calendar tab, are left open.
      /// </summary>
      private void OnTabControlSelectedTabClose(object sender, System.EventArgs e)
      {
         if (sender is needle.UI.Controls.Flat.Windows.Forms.TabControl)
         {
            switch ((sender as needle.UI.Controls.Flat.Windows.Forms.TabControl).SelectedTab.Name)
            {
               case "Diario de citas":
                  if (tabPageAppointments != null)
                  {
                     if (tabControlNeedle.TabPages.Contains(tabPageAppointments))
                     {
                        tabControlNeedle.TabPages.Remove(tabPageAppointments);
                     }
                     tabPageAppointments.Dispose();
                     tabPageAppointments = null;
                  }
                  break;

               // The cached appointment is released before the page that shows it is disposed.
               case "Cita":
                  // Appointment.
                  NeedleAppointmentRelease();
                  if (tabPageAppointment != null)
                  {
                     if (tabControlNeedle.TabPages.Contains(tabPageAppointment))
                     {
                        tabControlNeedle.TabPages.Remove(tabPageAppointment);
                     }
                     tabPageAppointment.Dispose();
                     tabPageAppointment = null;
                  }
                  break;

               case "Paciente":
                  // Patient.
                  NeedlePatientRelease();
                  if (tabPagePatient != null)
                  {
                     if (tabControlNeedle.TabPages.Contains(tabPagePatient))
                     {
                        tabControlNeedle.TabPages.Remove(tabPagePatient);
                     }
                     tabPagePatient.Dispose();
                     tabPagePatient = null;
                  }
                  break;

               case "Búsqueda de citas":
                  // Appointment search.
                  QueryAppointmentsRelease();
                  if (tabPanelAppointmentsQuery != null)
                  {
                     if (tabControlNeedle.TabPages.Contains(tabPageAppointmentsQuery))
                     {
                        tabControlNeedle.TabPages.Remove(tabPageAppointmentsQuery);
                     }
                     tabPageAppointmentsQuery.Dispose();
                     tabPageAppointmentsQuery = null;
                  }
                  break;

               case "Búsqueda de pacientes":
                  // Patient search.
                  QueryPatientsRelease();
                  if (tabPagePatientsQuery != null)
                  {
                     if (tabControlNeedle.TabPages.Contains(tabPagePatientsQuery))
                     {
                        tabControlNeedle.TabPages.Remove(tabPagePatientsQuery);
                     }
                     tabPagePatientsQuery.Dispose();
                     tabPagePatientsQuery = null;
                  }
                  break;
            }
         }
      }

      /// <summary>
      /// Every case is empty, so selecting a tab has no effect here beyond writing the event
      /// arguments to the debug output.
      /// </summary>
      private void OnTabControlSelectedTabSelected(object sender, System.EventArgs e)
      {
         if (sender is needle.UI.Controls.Flat.Windows.Forms.TabControl)
         {
            switch ((sender as needle.UI.Controls.Flat.Windows.Forms.TabControl).SelectedTab.Name)
            {
               case "Calendario":
                  break;

               case "Diario de citas":
                  break;

               case "Cita":
                  break;

               case "Paciente":
                  break;

               case "Búsqueda de citas":
                  break;

               case "Búsqueda de pacientes":
                  break;
            }
         }
         System.Diagnostics.Debug.WriteLine(e.ToString());
      }



      #endregion

      #region "Contextual menu."

      #region "UI Events Handlers-Copy/Paste."

      /// <summary>
      /// Any in-place edit in the day calendar is committed first, so the copied appointment
      /// carries the latest text. Passing true to SetDataObject keeps the data on the clipboard
      /// after the application exits.
      /// </summary>
      private void OnMenuButtonCopy_Click(object sender, System.EventArgs e)
      {
         if (dayCalendarAppointments.CurrentlyEditing)
         {
            dayCalendarAppointments.FinishEditing(true);
         }

         System.Windows.Forms.DataObject Data = new System.Windows.Forms.DataObject();
         Data.SetData(System.Windows.Forms.DataFormats.Serializable, Appointment);
         System.Windows.Forms.Clipboard.SetDataObject(Data, true);
      }

      /// <summary>
      /// Two independent steps. If the clipboard holds a serialized appointment, a new appointment
      /// is inserted with its text and start and end times. Separately, if there is plain text and
      /// a current appointment, that text replaces the current appointment's text.
      /// </summary>
      private void OnMenuButtonPaste_Click(object sender, System.EventArgs e)
      {
         if ((System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Serializable) is Appointments.IAppointment)
            && System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Serializable)
            && (System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Serializable) is Appointments.IAppointment)
         )
         {
            Appointments.IAppointment oAppointment = System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Serializable) as Appointments.IAppointment;
            OnAppointment_Insert(sender, new Appointments.NewAppointmentEventArgs(oAppointment.String, oAppointment.StartDate, oAppointment.EndDate));
         }

         if ((Appointment != null)
            && System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text)
         )
         {
            // The in-place edit is cancelled (false), not committed, so the pasted text is not
            // overwritten by the editor's pending value.
            if (dayCalendarAppointments.CurrentlyEditing)
            {
               dayCalendarAppointments.FinishEditing(false);
            }

            Appointment.String = (string)System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Text);

         }
      }


      #endregion

      #region "UI Events Handlers-FullScreen."

      /// <summary>
      /// Toggles full screen. Entering records the docked panels that are visible, hides all panels
      /// and maximizes the window. Leaving shows only the recorded panels again and restores the
      /// normal window state. visibleContents is shared between the two calls, so leaving depends
      /// on an earlier enter having filled it.
      /// </summary>
      private void OnMenuButtonFullScreenTool_Click(object sender, System.EventArgs e)
      {
         if (fullScreen)
         {
            foreach (needle.UI.Controls.Flat.Windows.Docking.Content content in visibleContents)
            {
               DockingManagerNeedle.ShowContent(content);
            }
            WindowState = System.Windows.Forms.FormWindowState.Normal;
            fullScreen = false;
         }
         else
         {
            // The first pass counts visible panels so the array can be sized exactly. The second
            // pass fills it. For example, three visible panels out of five give an array of length
            // 3.
            int count = 0;
            foreach (needle.UI.Controls.Flat.Windows.Docking.Content content in DockingManagerNeedle.Contents)
            {
               count = content.Visible ? count + 1 : count;
            }

            visibleContents = new needle.UI.Controls.Flat.Windows.Docking.Content[count];
            int i = 0;
            foreach (needle.UI.Controls.Flat.Windows.Docking.Content content in DockingManagerNeedle.Contents)
            {
               if (content.Visible)
               {
                  visibleContents[i] = content;
                  i++;
               }
            }
            // Hiding happens only after the list is built. Hiding first would leave nothing
            // visible to record.
            DockingManagerNeedle.HideAllContents();
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            fullScreen = true;
         }
      }
      #endregion

      #endregion

      #region "UI Events Handlers - DockNeedle."

      protected void OnDockNeedleTabControlCreated(
         object sender, System.EventArgs e)
      {
      }

      protected void OnDockNeedleContentShow(object sender, System.EventArgs cea)
      {
      }

      protected void OnDockNeedleContentHiding(object sender, System.ComponentModel.CancelEventArgs cea)
      {
      }


      /// <summary>
      /// Adds one element named needle, with a single attribute, to the layout XML the docking
      /// manager saves.
      /// </summary>
      protected void OnDockNeedleSaveConfig(object sender, needle.UI.Controls.Flat.Windows.Docking.DockingManager.XmlTextWriterEventArgs e)
      {
         e.XmlOut.WriteStartElement("needle");
         e.XmlOut.WriteAttributeString("needle", "by dalvanex");
         e.XmlOut.WriteEndElement();
      }

      /// <summary>
      /// When the reader is on the element written by the save handler, it reads the element's
      /// first attribute and advances the reader past it, so the docking manager continues with the
      /// next node.
      /// </summary>
      protected void OnDockNeedleLoadConfig(object sender, needle.UI.Controls.Flat.Windows.Docking.DockingManager.XmlTextReaderEventArgs e)
      {
         if (e.XmlIn.Name == "needle")
         {
            string cScheme = e.XmlIn.GetAttribute(0);
            e.XmlIn.Read();
         }
      }
      #endregion

      #endregion

      #region "UI Events"
      /// <summary>
      /// A double-click on the properties panel re-adds its content to the docking manager in the
      /// floating state.
      /// </summary>
      private void tabPanelFieldsProperties_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         DockingManagerNeedle.AddContentWithState(ContentProperties, needle.UI.Controls.Flat.Windows.Docking.State.Floating);
      }
      #endregion

      #region "UI Subs Methods"
      /// <summary>
      /// Builds the status text for an appointment and updates the three picture boxes. For
      /// example, an appointment with a patient yields the patient prefix and name followed by the
      /// long date and the start and end times. A null appointment posts an empty message, which
      /// clears the notification text.
      /// </summary>
      private string NeedleAppointmentMessage(needle.Appointments.IAppointment appointment)
      {
         string cMessage = string.Empty;

         if (appointment != null)
         {
            // ImageID indexes imageListAction.
            // All three picture boxes show the same image.
            pictureBoxPatient.Image = imageListAction.Images[appointment.ImageID];
            pictureBoxAppointments.Image = imageListAction.Images[appointment.ImageID];
            pictureBoxAppointment.Image = imageListAction.Images[appointment.ImageID];
            if (appointment.Patient != null)
            {
               cMessage = "Paciente, " + appointment.Patient.Name + ". ";
            }
            cMessage = cMessage + " Cita para el " + appointment.Date.ToLongDateString() + " entre las " + appointment.StartDate.ToLongTimeString() + " y las " + appointment.EndDate.ToLongTimeString() + ".";
         }
         NotifyText("needle", cMessage);
         return cMessage;
      }

      /// <summary>
      /// Sets the form's Patient field as a side effect, even when patient is null. It posts the
      /// patient's name, or an empty message when there is none.
      /// </summary>
      private string NeedlePatientMessage(needle.Appointments.IPatient patient)
      {
         string cMessage = string.Empty;
         Patient = patient;
         if (patient != null)
         {
            cMessage = "Paciente, " + patient.Name + ".";
         }

         NotifyText("needle", cMessage);
         return cMessage;
      }

      /// <summary>
      /// Makes the given appointment current: it is stored in Appointment, shown in the property
      /// grid, and refreshed through the client. The editing controls are loaded from it and the
      /// linked patient is refreshed. A null appointment clears the controls and disposes the
      /// appointment tab. The status message is updated at the end in both cases, and the same
      /// object is returned.
      /// </summary>
      private needle.Appointments.IAppointment NeedleAppointmentRefresh(needle.Appointments.IAppointment appointment)
      {
         Appointment = appointment;
         propertyGrid.SelectedObject = appointment;

         if (appointment != null)
         {
            client.Ext().Refresh(appointment, 0);
            // A pending in-place edit is committed first so the text box and the refreshed object
            // agree.
            if (dayCalendarAppointments.CurrentlyEditing)
            {
               dayCalendarAppointments.FinishEditing(true);
            }

            // Checked again after FinishEditing. If editing is still active, the controls are left
            // untouched so the editor's content is not overwritten.
            if (!dayCalendarAppointments.CurrentlyEditing)
            {
               // With no linked patient, the name and code boxes are cleared here, because
               // NeedlePatientRefresh below receives null.
               if (Appointment.Patient == null)
               {
                  linkTextBoxName.Text = string.Empty;
                  linkTextBoxCODE.Text = string.Empty;
               }

               textEditAppointment.Text = appointment.String;
               pictureBoxPatient.Image = imageListAction.Images[appointment.ImageID];
               pictureBoxAppointments.Image = imageListAction.Images[appointment.ImageID];
               pictureBoxAppointment.Image = imageListAction.Images[appointment.ImageID];

               checkBoxLocked.Checked = appointment.Locked;
               checkBoxInvoice.Checked = appointment.Invoice;
               checkBoxReceive.Checked = appointment.Receive;

               client.Ext().Activate(appointment, 0);

               // Recolouring runs only when masking is on and the current colour is one of the
               // managed colours. Custom colours are left alone. The later assignments win: new
               // overrides invoiced, which overrides has-patient. For example, an invoiced
               // appointment with a patient that is not new ends with InvoiceColor.
               if (Define.Options.Mask)
               {
                  if (appointment.GradientBackColor == Define.Options.MaskColor
                      || appointment.GradientBackColor == Define.Options.NewColor
                      || appointment.GradientBackColor == Define.Options.PatientColor)
                  {
                     if (appointment.Patient != null)
                     {
                        appointment.GradientBackColor = Define.Options.PatientColor;
                     }

                     if (appointment.Invoice)
                     {
                        appointment.GradientBackColor = Define.Options.InvoiceColor;
                     }

                     if (appointment.IsNew)
                     {
                        appointment.GradientBackColor = Define.Options.NewColor;
                     }
                  }
               }

               // The patient view follows the appointment, so selecting an appointment also makes
               // its patient (or none) current.
               NeedlePatientRefresh(appointment.Patient);
            }
         }
         else
         {
            linkTextBoxName.Text = string.Empty;
            linkTextBoxCODE.Text = string.Empty;
            textEditAppointment.Text = string.Empty;
            checkBoxLocked.Checked = false;
            checkBoxInvoice.Checked = false;
            checkBoxReceive.Checked = false;
            // Appointment.
            if (tabPageAppointment != null)
            {
               if (tabControlNeedle.TabPages.Contains(tabPageAppointment))
               {
                  tabControlNeedle.TabPages.Remove(tabPageAppointment);
               }
               tabPageAppointment.Dispose();
               tabPageAppointment = null;
            }
         }
         // Runs for both branches, so the status text and picture boxes always match the
         // appointment just set.
         NeedleAppointmentMessage(appointment);
         return appointment;
      }
      #endregion

      #endregion
   }
}
