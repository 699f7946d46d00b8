/*
 * Drives the window through its import and export menus end to end. Each test stores data through
 * the window's update calls and arms AnswerFileDialog before the click that opens a modal dialog,
 * because the click does not return until the timer fills in the file name. It then reopens
 * calendar files and compares what the database holds. Stored reads every object of a type from
 * the window's client container, so the assertions check stored contents rather than what the
 * screen shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using Xunit;

namespace needle.Tests
{
	public class ImportExportTests
	{
		/// <summary>Answers the next file dialog with the given file, as a user typing it and pressing the button.</summary>
		static void AnswerFileDialog(string file)
		{
			// A WinForms timer ticks on the UI thread's message loop, so it still fires while the
			// modal dialog runs its own loop. The 100 ms interval only sets how often the timer
			// checks for that dialog.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// The first open form with Modal set is taken as the dialog. Ticks that come
				// before it appears return and wait for the next tick.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (dialog == null)
					return;
				// Disposing stops further ticks, so each call answers exactly one dialog.
				timer.Dispose();
				try
				{
					// Mono's dialog: the file name box and the Open/Save button.
					Control[] all = Descendants(dialog).ToArray();
					// Takes the first control whose exact type is ComboBox, skipping subclasses,
					// with an editable drop-down style, and puts the path into it.
					all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
					// The confirming button is taken to be the first one with no preset
					// DialogResult whose label, with ampersands removed, is not Help.
					all.OfType<Button>().First(b => b.DialogResult == DialogResult.None && b.Text.Replace("&", "") != "Help").PerformClick();
				}
				catch (InvalidOperationException)
				{
					// If either control is missing, First throws and the dialog is closed instead,
					// so the test cannot hang on an unanswered modal dialog.
					dialog.Close();
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Pre-order, depth-first walk of the control tree: each child is yielded before its own
		/// descendants.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandchild in Descendants(child))
					yield return grandchild;
			}
		}

		/// <summary>
		/// Asks the container for all objects stored as type T and casts them, so T must match the
		/// stored objects.
		/// </summary>
		static T[] Stored<T>(NeedleWindow window)
		{
			return window.Field<IObjectContainer>("client").Get(typeof(T)).Cast<T>().ToArray();
		}

		[Fact]
		public void AppointmentsExportedAndImportedIntoAnEmptyCalendarAreTheSame()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The two appointments differ in date, times, price, image ID and recurrence, so
				// the compared rows differ in every field.
				window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today, 3, "Acupuntura", DateTime.Today.AddHours(9), DateTime.Today.AddHours(10), 40m, mcDayInfoRecurrence.ByDay));
				window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today.AddDays(1), 7, "Masaje", DateTime.Today.AddHours(25), DateTime.Today.AddHours(25.5), 25.5m, mcDayInfoRecurrence.ByWorkWeek));
				// Clicking a day loads the lists, which the export entries need in order to be
				// enabled (see ExportMenusAreEnabledOnlyWhileTheListsAreLoaded).
				window.ClickDay(DateTime.Today);
				string xml = Path.Combine(window.Folder, "citas.xml");
				AnswerFileDialog(xml);
				window.Click("Citas", "Exportar citas...");

				// The original calendar file is remembered so its contents can be read back after
				// the window has switched to another file.
				string calendar = window.CalendarFile;
				window.Open(Path.Combine(window.Folder, "empty.indb"));
				AnswerFileDialog(xml);
				window.Click("Citas", "Importar citas...");
				// The file that received the import is noted, and the original file is reopened so
				// the expected rows come from what was really stored.
				string imported = window.CalendarFile;
				window.Open(calendar);
				// Each appointment becomes one pipe-joined row of every compared field. Sorting
				// both sides makes the comparison ignore storage order.
				Func<IAppointment, string> row = a => string.Join("|", a.String, a.Date, a.StartDate, a.EndDate, a.Price, a.ImageID, a.Recurrence);
				string[] expected = Stored<IAppointment>(window).Select(row).OrderBy(s => s).ToArray();
				window.Open(imported);
				// Without this check, two empty lists would compare equal and the test would pass.
				Assert.Equal(2, expected.Length);
				Assert.Equal(expected, Stored<IAppointment>(window).Select(row).OrderBy(s => s).ToArray());
			}
		}
	
		[Fact]
		public void PatientsExportedAndImportedIntoAnEmptyCalendarAreTheSame()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today, 0, "Cita", DateTime.Now, DateTime.Now, 0m, mcDayInfoRecurrence.ByDay));
				window.Call("NeedlePatientUpdate", new Patient("P1", "Ana Díaz", "Maestra", "Calle Sol 2", "922111222", new DateTime(1970, 5, 20), "Alergia"));
				window.Call("NeedlePatientUpdate", new Patient("P2", "Luis Gil", "Pintor", "Calle Mar 4", "922333444", new DateTime(1981, 1, 2), "Lumbago"));
				window.ClickDay(DateTime.Today);
				string xml = Path.Combine(window.Folder, "pacientes.xml");
				AnswerFileDialog(xml);
				window.Click("Pacientes", "Exportar pacientes..");

				window.Open(Path.Combine(window.Folder, "empty.indb"));
				AnswerFileDialog(xml);
				window.Click("Pacientes", "Importar pacientes..");
				// Reopens the current calendar file, the empty one the import went into, before
				// its patients are queried.
				window.Open(window.CalendarFile);
				// Rows are sorted as strings, so P1 comes before P2. The birth date is compared
				// only as day/month/year.
				Assert.Equal(new[] { "P1|Ana Díaz|Maestra|Calle Sol 2|922111222|20/05/1970|Alergia", "P2|Luis Gil|Pintor|Calle Mar 4|922333444|02/01/1981|Lumbago" },
					Stored<IPatient>(window).Select(p => string.Join("|", p.CODE, p.Name, p.Work, p.Address, p.Phone, p.StartDate.ToString("dd/MM/yyyy"), p.Text)).OrderBy(s => s));
			}
		}

		[Fact]
		public void PatientsComeFromTheSpreadsheetRowsFromTheStartRow()
		{
			// The options are global, so their values are saved here and restored in finally. This
			// keeps other tests unaffected even if the import throws.
			int startRow = Define.Options.StartRow, maxRow = Define.Options.MaxRow;
			using (NeedleWindow window = new NeedleWindow())
			{
				string sheet = Path.Combine(window.Folder, "pacientes.xls");
				// Tab-separated lines. Row 1 is a title, row 2 holds the headings, and rows 3 and
				// 4 hold the patients. The second patient has an unparsable date and an empty last
				// cell.
				File.WriteAllLines(sheet, new[] {
					"Pacientes", "Nombre\tCódigo\tNacimiento\tTeléfono\tDirección\tTrabajo\tNotas\tMás notas",
					"Ana Díaz\tP1\t1970-05-20\t922111222\tCalle Sol 2\tMaestra\tAlergia\tVuelve en mayo",
					"Luis Gil\tP2\tsin fecha\t922333444\tCalle Mar 4\tPintor\tLumbago\t" });
				try
				{
					// StartRow 3 skips the title and heading rows.
					Define.Options.StartRow = 3;
					Define.Options.MaxRow = 2;
					AnswerFileDialog(sheet);
					window.Click("Pacientes", "Importar pacientes de excel..");
				}
				finally
				{
					Define.Options.StartRow = startRow;
					Define.Options.MaxRow = maxRow;
				}
				IPatient[] patients = Stored<IPatient>(window).OrderBy(p => p.CODE).ToArray();
				// The unparsable date leaves StartDate at DateTime.MinValue, which prints as
				// 01/01/0001.
				Assert.Equal(new[] { "P1|Ana Díaz|Maestra|Calle Sol 2|922111222|20/05/1970", "P2|Luis Gil|Pintor|Calle Mar 4|922333444|01/01/0001" },
					patients.Select(p => string.Join("|", p.CODE, p.Name, p.Work, p.Address, p.Phone, p.StartDate.ToString("dd/MM/yyyy"))));
				// The first patient's two note cells end up in Text, each one wrapped in newlines.
				Assert.Equal("\nAlergia\n\nVuelve en mayo\n", patients[0].Text);
			}
		}

		[Fact]
		public void ExportMenusAreEnabledOnlyWhileTheListsAreLoaded()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// Before any day is clicked, only the import entry is enabled. The export entries
				// wait until the lists are loaded.
				Assert.False(window.Menu("Citas", "Exportar citas...").Enabled);
				Assert.False(window.Menu("Pacientes", "Exportar pacientes..").Enabled);
				Assert.True(window.Menu("Citas", "Importar citas...").Enabled);
				window.ClickDay(DateTime.Today);
				Assert.True(window.Menu("Citas", "Exportar citas...").Enabled);
				Assert.True(window.Menu("Pacientes", "Exportar pacientes..").Enabled);
			}
		}

		[Fact]
		public void ImportingAFileThatIsNotXmlChangesNothingAndShowsNoError()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string text = Path.Combine(window.Folder, "notas.txt");
				File.WriteAllText(text, "Esto no es XML.");
				// Calls both import methods directly, bypassing the file dialog. Neither may store
				// anything or add a message.
				window.Call("NeedleAppointmentsImportFromXml", text);
				window.Call("NeedlePatientsImportFromXml", text);
				Assert.Empty(Stored<IAppointment>(window));
				Assert.Empty(Stored<IPatient>(window));
				Assert.Empty(window.Messages);
			}
		}

		[Fact]
		public void AnImportedFileCanBeExportedOverAtOnce()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string xml = Path.Combine(window.Folder, "pacientes.xml");
				// Export, import from the same file, then export over it again. The second export
				// must write the patient added after the import.
				window.Call("NeedlePatientUpdate", new Patient("P1", "Ana Díaz", "", "", "", DateTime.Today, ""));
				window.Call("NeedlePatientsExportToXml", xml);
				window.Call("NeedlePatientsImportFromXml", xml);
				window.Call("NeedlePatientUpdate", new Patient("P2", "Luis Gil", "", "", "", DateTime.Today, ""));
				window.Call("NeedlePatientsExportToXml", xml);
				Assert.Contains("Luis Gil", File.ReadAllText(xml));
			}
		}
}
}
