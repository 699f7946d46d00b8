/*
 * Drives the patient tab the way a user does: presses reach controls by invoking the protected
 * OnMouseDown through reflection, menu bars are opened and their popup entries clicked, and text
 * is typed into focused fields. NeedleWindow.Pump follows each simulated input so that queued UI
 * work runs before the assertions. Book writes appointments straight into the window's client
 * container and then clicks today so that day's lists include them. Results are checked in the
 * container, in the search grid and in the name box's autocomplete list. Some tests reopen the
 * same folder in a new window to see what persisted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.UI.Controls.Day;
using needle.UI.Controls.Magic.Menu;
using Xunit;
using DatePicker = needle.UI.Controls.Flat.Windows.Forms.DatePicker;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;

namespace needle.Tests
{
	public class PatientTests
	{
		/// <summary>
		/// Binding flags for the non-public instance members that the helpers reach by reflection.
		/// </summary>
		const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		static void MouseDown(Control control, Point p)
		{
			// Invokes the protected handler directly, so the press needs no real mouse. No
			// mouse-up event follows it.
			typeof(Control).GetMethod("OnMouseDown", Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
			NeedleWindow.Pump();
		}

		/// <summary>Clicks a day of the month calendar, which loads that day's appointments and patients.</summary>
		static void ClickDay(NeedleWindow w, DateTime day)
		{
			// Presses 2 pixels in from the day cell's top-left corner, so the point falls inside
			// the cell rather than on its edge.
			MouseDown(w.Field<MonthCalendar>("monthCalendarAppointment"), w.Field<MonthCalendar>("monthCalendarAppointment").GetDayRectangle(day).Location + new Size(2, 2));
		}

		/// <summary>Opens a menu of the bar with the mouse and clicks an entry of its popup, as a user does.</summary>
		static void BarClick(NeedleWindow w, string menu, string entry)
		{
			MenuControl bar = w.Field<MenuControl>("MenuControlNeedle");
			// Finds the bar item whose text, with ampersands removed, matches. If none matches,
			// the index is -1 and indexing the rectangles below throws.
			int i = bar.MenuCommands.Cast<MenuCommand>().ToList().FindIndex(c => c.Text.Replace("&", "") == menu);
			// ItemBounds is a non-public method returning rectangles that are indexed by the same
			// position i to find the item's area on the bar.
			MouseDown(bar, ((Rectangle[])typeof(MenuControl).GetMethod("ItemBounds", Private).Invoke(bar, null))[i].Location + new Size(2, 2));
			// The popup opened by the press is read from the bar's non-public popup field.
			ToolStrip popup = (ToolStrip)typeof(MenuControl).GetField("popup", Private).GetValue(bar);
			ToolStripItem item = popup.Items.Cast<ToolStripItem>().First(t => t.Text.Replace("&", "") == entry);
			// The check comes first so that a disabled entry fails the test with its name.
			Assert.True(item.Enabled, entry + " is disabled");
			item.PerformClick();
			NeedleWindow.Pump();
		}

		/// <summary>Focuses a field and types into it; the field is validated when the focus leaves it.</summary>
		static void Type(NeedleWindow w, string field, string text)
		{
			Control box = w.Field<Control>(field);
			// Composite fields are typed into through their first child control. Plain controls
			// take the text themselves.
			Control inner = box.Controls.Count > 0 ? box.Controls[0] : box;
			// Focus is set and pumped before the text, so the field holds the focus when its value
			// changes.
			inner.Focus();
			NeedleWindow.Pump();
			inner.Text = text;
		}

		static string SelectedTab(NeedleWindow w)
		{
			return w.Field<TabControl>("tabControlNeedle").SelectedTab.Title;
		}

		static List<IPatient> Stored(NeedleWindow w)
		{
			// Native query with an always-true predicate, returning every stored IPatient.
			return w.Field<IObjectContainer>("client").Query<IPatient>(p => true).ToList();
		}

		/// <summary>Stores an appointment of today for each patient, then clicks today.</summary>
		static List<IAppointment> Book(NeedleWindow w, params IPatient[] patients)
		{
			IObjectContainer client = w.Field<IObjectContainer>("client");
			List<IAppointment> booked = new List<IAppointment>();
			for (int i = 0; i < patients.Length; i++)
			{
				// Each patient gets a half-hour slot one hour after the previous one, starting at
				// 9:00: patient 0 at 9:00–9:30, patient 1 at 10:00–10:30.
				DateTime start = DateTime.Today.AddHours(9 + i);
				booked.Add(new Appointment(DateTime.Today, 0, "cita " + i, start, start.AddMinutes(30), 0, mcDayInfoRecurrence.ByDay));
				booked[i].Patient = patients[i];
				client.Set(booked[i]);
			}
			// One commit after all the Sets, so the appointments are committed before today is
			// clicked and loaded.
			client.Commit();
			ClickDay(w, DateTime.Today);
			return booked;
		}

		[Fact]
		public void NewPatientIsSavedOfferedFoundAndSurvivesARestart()
		{
			string folder;
			DateTime born = new DateTime(1980, 5, 17);
			using (NeedleWindow w = new NeedleWindow())
			{
				// The folder is kept so a second window can reopen the same files after the first
				// one is disposed.
				folder = w.Folder;
				ClickDay(w, DateTime.Today);
				w.Click("Pacientes", "Nuevo paciente");
				Assert.Equal("Paciente", SelectedTab(w));
				Type(w, "textBoxName", "Ana Pérez");
				Type(w, "textBoxCODE", "123X");
				Type(w, "textBoxPhone", "555 12 34");
				Type(w, "textBoxDireccion", "Calle Mayor 1");
				// The picker's inner control gets the focus before its value is set, the same way
				// Type handles text fields.
				w.Field<DatePicker>("datePickerBorn").Controls[0].Focus();
				w.Field<DatePicker>("datePickerBorn").Value = born;
				Type(w, "textBoxWork", "Pintora");
				w.Field<Control>("textEditPatient").Text = "Alergia al polen";
				// Saved through the menu bar by mouse, so the test also fails if the save entry is
				// disabled.
				BarClick(w, "Pacientes", "Guardar paciente");

				// A saved patient must be offered in the name box's autocomplete list.
				Assert.Contains("Ana Pérez", w.Field<needle.UI.Controls.TextBox.LinkTextBox>("linkTextBoxName").AutoCompleteCustomSource.Cast<string>());
				w.Click("Pacientes", "Búsqueda de pacientes");
				Assert.Equal(new[] { "Ana Pérez" }, Search(w, "Ana", ""));
				Assert.Empty(w.Messages);
			}
			// A new window on the same folder shows what survived the first window's disposal.
			using (NeedleWindow w = new NeedleWindow(folder))
			{
				IPatient p = Assert.Single(Stored(w));
				// StartDate is compared by its date part only.
				Assert.Equal(new object[] { "Ana Pérez", "123X", "555 12 34", "Calle Mayor 1", "Pintora", born, "Alergia al polen" },
					new object[] { p.Name, p.CODE, p.Phone, p.Address, p.Work, p.StartDate.Date, p.Text });
			}
		}

		[Fact]
		public void EditPatientOfTheSelectedAppointmentStoresTheEdits()
		{
			string folder;
			using (NeedleWindow w = new NeedleWindow())
			{
				folder = w.Folder;
				// Book returns the appointments in patient order, and index 0 is the only one
				// here.
				IAppointment a = Book(w, new Patient("1", "Luis", "", "", "600", DateTime.Today, ""))[0];
				// The appointment is selected in the day view before the edit entry is clicked.
				w.Field<DayCalendar>("dayCalendarAppointments").SelectedAppointment = a;
				NeedleWindow.Pump();
				w.Click("Pacientes", "Editar paciente..");
				Assert.Equal("Paciente", SelectedTab(w));
				Assert.Equal("Luis", w.Field<Control>("textBoxName").Text);
				Type(w, "textBoxPhone", "611");
				BarClick(w, "Pacientes", "Guardar paciente");
			}
			using (NeedleWindow w = new NeedleWindow(folder))
				Assert.Equal("611", Assert.Single(Stored(w)).Phone);
		}

		[Fact]
		public void PatientAppointmentsButtonListsHisAppointmentsAndSelectsOne()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				// Booking gives cita 0 and cita 2 to two separate patients who are both named
				// Luis, and cita 1 to Eva.
				List<IAppointment> booked = Book(w, new Patient("Luis"), new Patient("Eva"), new Patient("Luis"));
				w.Click("Pacientes", "Búsqueda de pacientes");
				Assert.Equal(new[] { "Luis", "Luis" }, Search(w, "Lu", ""));
				w.Click("Pacientes", "Editar paciente..");
				Assert.Equal("Luis", w.Field<Control>("textBoxName").Text);
				DataGridView grid = w.Field<DataGridView>("dataGridViewAppointmentsPatient");
				w.Field<Button>("ribbonMenuButtonPatientAppointmentsEdit").PerformClick();
				NeedleWindow.Pump();
				Assert.True(grid.Visible);
				// The grid holds the appointments of both patients named Luis (cita 0 and cita 2)
				// but not Eva's cita 1.
				Assert.Equal(new[] { "cita 0", "cita 2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((IAppointment)r.DataBoundItem).String).OrderBy(s => s));
				// Making a cell of the cita 2 row current must make that very appointment the
				// form's current one, which Assert.Same checks by reference.
				grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((IAppointment)r.DataBoundItem).String == "cita 2").Cells[1];
				NeedleWindow.Pump();
				Assert.Same(booked[2], w.Form.Appointment);
				// The text button hides the appointments grid again.
				w.Field<Button>("ribbonMenuButtonPatientText").PerformClick();
				NeedleWindow.Pump();
				Assert.False(grid.Visible);
			}
		}

		[Fact]
		public void DeletePatientAsksAndOnYesRemovesHimFromFileAndAutocomplete()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				ClickDay(w, DateTime.Today);
				w.Click("Pacientes", "Nuevo paciente");
				Type(w, "textBoxName", "Eva");
				BarClick(w, "Pacientes", "Guardar paciente");
				// Answer sets the reply to the confirmation. With No, the question is recorded but
				// the patient stays stored.
				w.Answer = DialogResult.No;
				w.Click("Pacientes", "Eliminar paciente..");
				Assert.Equal(new[] { "Desea eliminar paciente?" }, w.Messages);
				Assert.Single(Stored(w));
				// A patient search comes before the second, confirmed delete.
				w.Click("Pacientes", "Búsqueda de pacientes");
				Search(w, "Eva", "");
				w.Answer = DialogResult.Yes;
				w.Click("Pacientes", "Eliminar paciente..");
				Assert.Empty(Stored(w));
				Assert.DoesNotContain("Eva", w.Field<needle.UI.Controls.TextBox.LinkTextBox>("linkTextBoxName").AutoCompleteCustomSource.Cast<string>());
			}
		}

		[Fact]
		public void ClosePatientReturnsToTheOpenCitaTabElseToTheCalendar()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				ClickDay(w, DateTime.Today);
				w.Click("Pacientes", "Nuevo paciente");
				w.Click("Pacientes", "Cerrar paciente");
				Assert.Equal("Calendario de la consulta", SelectedTab(w));
				// Closing removes the patient tab from the tab control rather than only leaving it
				// unselected.
				Assert.False(w.Field<TabControl>("tabControlNeedle").TabPages.Cast<object>().Any(t => t == w.Field<object>("tabPagePatient")));

				// With an appointment opened in its own tab, closing the patient must return to
				// that tab instead of the calendar.
				w.Field<DayCalendar>("dayCalendarAppointments").SelectedAppointment = Book(w, new Patient("Luis"))[0];
				w.Click("Citas", "Editar cita..");
				w.Click("Pacientes", "Editar paciente..");
				Assert.Equal("Paciente", SelectedTab(w));
				w.Click("Pacientes", "Cerrar paciente");
				Assert.Equal("Cita", SelectedTab(w));
			}
		}

		static IEnumerable<string> Search(NeedleWindow w, string name, string code)
		{
			// Both boxes are always set, and an empty string clears whatever the previous search
			// left there.
			Type(w, "promptedTextBoxPatientsSearch", name);
			Type(w, "promptedTextBoxPatientsCODE", code);
			w.Field<Button>("ribbonMenuButtonPatientSearch").PerformClick();
			NeedleWindow.Pump();
			// The names are returned sorted, so assertions do not depend on the order of the query
			// results.
			return w.Field<DataGridView>("dataGridViewPatients").Rows.Cast<DataGridViewRow>().Select(r => ((IPatient)r.DataBoundItem).Name).OrderBy(n => n);
		}

		[Fact]
		public void PatientSearchFindsByCodePrefixOrByNamePrefixAndTheNameWins()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Book(w, new Patient("A1", "Ana", "", "", "", DateTime.Today, ""), new Patient("B2", "Anabel", "", "", "", DateTime.Today, ""),
					new Patient("A10", "Luis", "", "", "", DateTime.Today, ""));
				w.Click("Pacientes", "Búsqueda de pacientes");
				// Code prefix A1 matches A1 and A10 but not B2.
				Assert.Equal(new[] { "Ana", "Luis" }, Search(w, "", "A1"));
				Assert.Equal(new[] { "Ana", "Anabel" }, Search(w, "Ana", ""));
				// The name Lu and the code B2 match different patients, and only the name's match
				// is listed.
				Assert.Equal(new[] { "Luis" }, Search(w, "Lu", "B2"));
			}
		}

		[Fact]
		public void ANewPatientIsSavedWhileAnAppointmentWithoutPatientIsOpen()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				ClickDay(w, DateTime.Today);
				// A new appointment without a patient is open when the new patient is created and
				// saved.
				w.Click("Citas", "Nueva cita");
				w.Click("Pacientes", "Nuevo paciente");
				Type(w, "textBoxName", "Luis");
				BarClick(w, "Pacientes", "Guardar paciente");
				Assert.Equal("Luis", Assert.Single(Stored(w)).Name);
			}
		}

		[Fact]
		public void SavePatientWithNoPatientOpenDoesNothing()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				ClickDay(w, DateTime.Today);
				w.Click("Pacientes", "Nuevo paciente");
				Type(w, "textBoxName", "Sin guardar");
				// A click on another day lets go of the patient; its tab stays open and is chosen again.
				TabControl tabs = w.Field<TabControl>("tabControlNeedle");
				Control patientTab = w.Field<Control>("tabPagePatient");
				tabs.SelectedTab = w.Field<needle.UI.Controls.Flat.Windows.Forms.TabPage>("tabPageCalendarAppointment");
				// Clicks yesterday, or tomorrow on the first of the month, so the other day is in
				// the same month as today.
				ClickDay(w, DateTime.Today.AddDays(DateTime.Today.Day > 1 ? -1 : 1));
				Assert.Null(w.Form.Patient);
				tabs.SelectedTab = (needle.UI.Controls.Flat.Windows.Forms.TabPage)patientTab;
				// Saving with the patient tab selected but no patient held must store nothing and
				// show no message.
				BarClick(w, "Pacientes", "Guardar paciente");
				Assert.Empty(Stored(w));
				Assert.Empty(w.Messages);
			}
		}
	}
}
