/*
 * Tests how the main window opens, switches, saves, compacts and synchronises calendar files.
 * Store saves an appointment with its own patient through the window's update method. Shown reads
 * back what the window lists for the test day as "texts/patient names". HandOver replays a second
 * start of the program with a file argument. Confirmation replies are scripted through
 * window.Answer, and the questions asked are read back from window.Messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using needle.Appointments;
using Xunit;

namespace needle.Tests
{
	/// <summary>Calendar files (start with one, open, switch, save as, compact, synchronise).</summary>
	public class CalendarFileTests
	{
		/// <summary>
		/// The 15th of the current month, a day that exists in every month.
		/// </summary>
		static readonly DateTime Day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15);

		/// <summary>Saves an appointment on Day with a new patient, as the program saves one.</summary>
		static void Store(NeedleWindow window, string text)
		{
			Appointment appointment = new Appointment(Day, 0, text, Day.AddHours(10), Day.AddHours(10.5), 0m, mcDayInfoRecurrence.ByDay);
			// Each appointment gets a patient named after its text, so Shown reveals which file's
			// data is loaded.
			appointment.Patient = new Patient(text + "-patient");
			window.Call("NeedleAppointmentUpdate", appointment);
		}

		/// <summary>What the window shows for Day once the user clicks it: appointments / patients.</summary>
		static string Shown(NeedleWindow window)
		{
			// Clicking another day first makes the click on Day a change of selection, never a
			// repeat click on the day already selected.
			window.ClickDay(Day.AddDays(-1));
			window.ClickDay(Day);
			return string.Join(",", window.Form.Appointments.Select(a => a.String)) + "/"
				+ string.Join(",", window.Field<IList<IPatient>>("patients").Select(p => p.Name));
		}

		/// <summary>What the running program does when needle is started again with the file.</summary>
		static void HandOver(NeedleWindow window, string file)
		{
			NeedleApplication application = new NeedleApplication();
			// MainForm is a protected property of WindowsFormsApplicationBase. It is set by
			// reflection to give the new application object the existing window.
			typeof(WindowsFormsApplicationBase).GetProperty("MainForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(application, window.Form);
			// OnStartupNextInstance is the application-framework hook for a second launch. Here it
			// receives the file as the only command-line argument, with bringToForeground true.
			typeof(NeedleApplication).GetMethod("OnStartupNextInstance", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(application, new object[] { new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(new[] { file }), true) });
			NeedleWindow.Pump();
		}

		[Fact]
		public void ASecondStartHandsItsFileToTheWindowWhichOpensOrCreatesIt()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string first = window.CalendarFile, other = Path.Combine(window.Folder, "other.indb");
				Store(window, "a1");
				HandOver(window, other);
				Assert.Equal(other, window.CalendarFile);
				Assert.True(File.Exists(other));
				// The new file is expected to be empty: with no appointments and no patients,
				// Shown gives only the separator.
				Assert.Equal("/", Shown(window));
				HandOver(window, first);
				Assert.Equal("a1/a1-patient", Shown(window));
			}
		}

		[Fact]
		public void OpenCalendarShowsTheChosenFilesAppointmentsAndPatients()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string first = window.CalendarFile, other = Path.Combine(window.Folder, "other.indb");
				Store(window, "a1");
				window.Open(other);
				Store(window, "b1");
				window.Open(first);
				// The file dialog is answered with other, the file that b1 was stored in.
				NeedleWindow.Modal(() => window.Click("Consulta", "Abrir calendario..."), dialog => NeedleWindow.ChooseFile(dialog, other));
				NeedleWindow.Pump();
				Assert.Equal(other, window.CalendarFile);
				Assert.Equal("b1/b1-patient", Shown(window));
			}
		}

		[Fact]
		public void ACalendarAddedBesideTheProgramIsListedAndSwitchedToOnYes()
		{
			// A uniquely named calendar in the program's base directory, where the menu is
			// expected to list it. The finally block deletes it and its backup.
			string added = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "needle.test-" + Guid.NewGuid().ToString("N") + ".indb");
			try
			{
				using (NeedleWindow window = new NeedleWindow())
				{
					string first = window.CalendarFile, other = Path.Combine(window.Folder, "other.indb");
					window.Open(other);
					Store(window, "x1");
					window.Open(first);
					File.Copy(other, added);
					string name = Path.GetFileName(added);
					// The listing can appear late, so the loop polls up to 100 times, 50 ms apart,
					// about five seconds in all, pumping messages each time.
					for (int i = 0; i < 100 && !window.Menu("Consulta", "Abrir calendario...").MenuCommands.Cast<needle.UI.Controls.Magic.Menu.MenuCommand>().Any(c => c.Text == name); i++)
					{
						System.Threading.Thread.Sleep(50);
						NeedleWindow.Pump();
					}
					Assert.False(window.Menu("Consulta", "Abrir calendario...", name).Checked);
					// No on the first prompt must keep the current calendar open. Yes on the
					// second switches to the new one, and both prompts ask the same question.
					window.Answer = DialogResult.No;
					window.Click("Consulta", "Abrir calendario...", name);
					Assert.Equal(first, window.CalendarFile);
					window.Answer = DialogResult.Yes;
					window.Click("Consulta", "Abrir calendario...", name);
					Assert.Equal(new[] { "Desea cambiar de calendario?", "Desea cambiar de calendario?" }, window.Messages);
					Assert.Equal(added, window.CalendarFile);
					Assert.True(window.Menu("Consulta", "Abrir calendario...", name).Checked);
					Assert.Equal("x1/x1-patient", Shown(window));
				}
			}
			finally
			{
				File.Delete(added);
				File.Delete(added + ".backup");
			}
		}

		[Fact]
		public void CalendarCommandsAreEnabledAgainOnceACalendarOpensAfterAnUnreadableOne()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string good = window.CalendarFile, bad = Path.Combine(window.Folder, "bad.indb");
				File.WriteAllText(bad, "garbage");
				window.Open(bad);
				// An unreadable file is expected to leave no container open, one error message and
				// the calendar commands disabled. Handing over the good file must enable them
				// again.
				Assert.Null(window.Field<object>("client"));
				Assert.StartsWith("No se pudo abrir el calendario " + bad + ".", Assert.Single(window.Messages));
				Assert.False(window.Menu("Citas").Enabled);
				Assert.False(window.Menu("Consulta", "Guardar calendario").Enabled);
				HandOver(window, good);
				Assert.True(window.Menu("Citas").Enabled);
				Assert.True(window.Menu("Edición").Enabled);
				Assert.True(window.Menu("Consulta", "Guardar calendario").Enabled);
			}
		}

		[Fact]
		public void SaveCalendarAsWritesACopyThatOpensWithTheSameContent()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string first = window.CalendarFile, copy = Path.Combine(window.Folder, "copy.indb");
				Store(window, "a1");
				NeedleWindow.Modal(() => window.Click("Consulta", "Guardar calendario como..."), dialog => NeedleWindow.ChooseFile(dialog, copy));
				// Save as writes a copy, but the window stays on the original file.
				Assert.Equal(first, window.CalendarFile);
				window.Open(copy);
				Assert.Equal("a1/a1-patient", Shown(window));
			}
		}

		[Fact]
		public void CompactKeepsABackupAndReopensTheSameContent()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string file = window.CalendarFile;
				Store(window, "a1");
				object client = window.Field<object>("client");
				window.Click("Consulta", "Compactar calendario");
				Assert.Equal(new[] { "Desea compactar calendario?" }, window.Messages);
				// A different client object shows that the container was closed and reopened on
				// the same file.
				Assert.NotSame(client, window.Field<object>("client"));
				Assert.Equal(file, window.CalendarFile);
				Assert.True(File.Exists(file + ".backup"));
				Assert.Equal("a1/a1-patient", Shown(window));
			}
		}

		[Fact]
		public void SynchroniseClosesAndReopensTheSameFile()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string file = window.CalendarFile;
				Store(window, "a1");
				object client = window.Field<object>("client");
				window.Click("Consulta", "Sincronizar calendario");
				Assert.Equal(new[] { "Desea sincronizar calendario?" }, window.Messages);
				Assert.NotSame(client, window.Field<object>("client"));
				Assert.Equal(file, window.CalendarFile);
				Assert.Equal("a1/a1-patient", Shown(window));
			}
		}

		[Fact]
		public void NoInAnyConfirmationChangesNothing()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string file = window.CalendarFile;
				Store(window, "a1");
				object client = window.Field<object>("client");
				window.Answer = DialogResult.No;
				window.Click("Consulta", "Compactar calendario");
				window.Click("Consulta", "Sincronizar calendario");
				// Both prompts are still asked, but No keeps the same client and writes no backup.
				Assert.Equal(2, window.Messages.Count);
				Assert.Same(client, window.Field<object>("client"));
				Assert.False(File.Exists(file + ".backup"));
				Assert.Equal("a1/a1-patient", Shown(window));
			}
		}
	}
}
