/*
 * Checks the RTF reports the window writes. Diary builds a window with two of today's appointments
 * and opens the first by a simulated click in the day view. Each test then picks the open tab, and
 * Report triggers the report and extracts its plain text. Report clears PATH while the program
 * runs so its final attempt to open the document starts nothing, then restores PATH and deletes
 * the file whatever happens.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using needle.Appointments;
using Xunit;

namespace needle.Tests
{
	public class ReportTests
	{
		/// <summary>
		/// Stores two appointments of today (the first with a patient), selects today and clicks the
		/// first one in the day view, as a user opens it.
		/// </summary>
		static NeedleWindow Diary()
		{
			NeedleWindow window = new NeedleWindow();
			// The logo file is placed beside the calendar files, and Report later checks that a
			// PNG picture is embedded.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "needle_logo.png"), Path.Combine(window.Folder, "needle_logo.png"));
			Patient ana = new Patient("P7", "Ana Diaz", "Maestra", "Calle Sol 2", "922111222", new DateTime(1970, 5, 20), "Dolor de espalda");
			window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today, 3, "Acupuntura", DateTime.Today.AddHours(9), DateTime.Today.AddHours(10), 40m, mcDayInfoRecurrence.ByDay) { Patient = ana });
			window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today, 0, "Masaje", DateTime.Today.AddHours(11), DateTime.Today.AddHours(12), 40m, mcDayInfoRecurrence.ByWorkWeek));
			window.ClickDay(DateTime.Today);
			needle.UI.Controls.Day.DayCalendar day = window.Field<needle.UI.Controls.Day.DayCalendar>("dayCalendarAppointments");
			System.Drawing.Rectangle slot = day.GetSlotRectangle(DateTime.Today.AddHours(9));
			// The click lands at the centre of the 9:00 slot, where the first appointment lies.
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, slot.X + slot.Width / 2, slot.Y + slot.Height / 2, 0);
			// Press and release are both invoked, so the day view receives a whole click.
			foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(day, new object[] { click });
			NeedleWindow.Pump();
			return window;
		}

		/// <summary>
		/// Makes the report and returns the text of the document, which it then deletes. The program
		/// ends by asking the system to open the document: with no opener on the PATH nothing is
		/// started, and Mono reports that with a Win32Exception, which the program does not catch.
		/// </summary>
		static string Report(NeedleWindow window)
		{
			// The expected document sits in the base directory and is named from the current year
			// and the full month name in the current culture.
			string file = AppDomain.CurrentDomain.BaseDirectory + "needle." + DateTime.Now.Year + "." + DateTime.Now.ToString("MMMM") + ".doc";
			string path = Environment.GetEnvironmentVariable("PATH");
			try
			{
				// Any earlier document is removed first, so the read below sees only this run's
				// output.
				File.Delete(file);
				Environment.SetEnvironmentVariable("PATH", "");
				Exception error = Record.Exception(() => window.Click("Consulta", "Informe de la consulta"));
				// Any other exception fails the test with its text as the message.
				Assert.True(error == null || error is Win32Exception, error?.ToString());
				string rtf = File.ReadAllText(file);
				Assert.StartsWith("{\\rtf1", rtf);
				// Both the header group and the footer group must contain the expected text before
				// their first closing brace.
				Assert.Matches(@"\{\\header [^}]*Needle 2007", rtf);
				Assert.Matches(@"\{\\footer [^}]*Needle 2007", rtf);
				Assert.Contains("\\pngblip", rtf);
				// A RichTextBox parses the RTF and yields its plain text for the Contains checks.
				return new RichTextBox { Rtf = rtf }.Text;
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				File.Delete(file);
			}
		}

		[Fact]
		public void ThePatientReportHoldsTheOpenPatient()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Pacientes", "Editar paciente..");
				string text = Report(window);
				// The report text must include the patient's code and name, address and phone,
				// notes, and today's long date.
				Assert.All(new[] { "Acupuntura Oriental", "P7 Ana Diaz", "Calle Sol 2. Teléfono 922111222", "Dolor de espalda.", DateTime.Today.ToLongDateString() + ".", "Min-Jae Park" },
					part => Assert.Contains(part, text));
			}
		}

		[Fact]
		public void TheAppointmentReportHoldsTheOpenAppointment()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Citas", "Editar cita..");
				string text = Report(window);
				Assert.All(new[] { "Ana Diaz.", "Cita desde las " + DateTime.Today.AddHours(9).ToShortTimeString() + " hasta las " + DateTime.Today.AddHours(10).ToShortTimeString() + ".", "Acupuntura.", "Min-Jae Park" },
					part => Assert.Contains(part, text));
			}
		}

		[Fact]
		public void TheDiaryReportListsTheAppointmentsAndTheirCount()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Consulta", "Diario de citas");
				string text = Report(window);
				// The diary must list both appointments and their count, 2.
				Assert.All(new[] { "Acupuntura.", "Ana Diaz. Cita para el " + DateTime.Today.ToLongDateString(), "Masaje.", "2 citas.", "Min-Jae Park" },
					part => Assert.Contains(part, text));
			}
		}

		[Fact]
		public void TheReportIsDisabledOnTheCalendarAndSearchTabs()
		{
			using (NeedleWindow window = Diary())
			{
				// Right after Diary the calendar tab is shown. The report entry is disabled there
				// and on both search tabs, and becomes enabled only once the diary is opened.
				Assert.False(window.Menu("Consulta", "Informe de la consulta").Enabled);
				window.Click("Citas", "Búsqueda de citas");
				Assert.False(window.Menu("Consulta", "Informe de la consulta").Enabled);
				window.Click("Pacientes", "Búsqueda de pacientes");
				Assert.False(window.Menu("Consulta", "Informe de la consulta").Enabled);
				window.Click("Consulta", "Diario de citas");
				Assert.True(window.Menu("Consulta", "Informe de la consulta").Enabled);
			}
		}
	}
}
