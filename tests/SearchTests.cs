/*
 * Drives the appointment and patient search tabs through the main window. Diary seeds the window's
 * database with a fixed set of appointments and patients and selects today. Search types a query
 * and presses a ribbon button, Spin moves or reads the paging spinners, and Shown reads the rows
 * back in a fixed order so assertions don't depend on the grid's binding order. Raise and
 * DoubleClickRow call protected mouse handlers by reflection. After each action a message pump
 * runs, so the window's handlers have finished before anything is asserted.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.UI.Controls.Flat.Windows.Forms;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using Xunit;
using CheckBox = needle.UI.Controls.Flat.Windows.Forms.CheckBox;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;
using TextBox = System.Windows.Forms.TextBox;

namespace needle.Tests
{
	/// <summary>
	/// Citas › Búsqueda de citas and Pacientes › Búsqueda de pacientes. The calendar holds 12
	/// appointments "Cita 0".."Cita 11", four a day over three days from today, each with its
	/// patient: "Ana0".."Ana5", "ana6", "ana7", "Bea8".."Bea11", codes "C0".."C11".
	/// </summary>
	public class SearchTests
	{
		/// <summary>
		/// Read once for the whole class. The data built by Diary and the days picked in the tests
		/// are all offsets from this one value, so they always agree with each other.
		/// </summary>
		static readonly DateTime Today = DateTime.Today;

		static NeedleWindow Diary()
		{
			NeedleWindow window = new NeedleWindow();
			IObjectContainer client = window.Field<IObjectContainer>("client");
			for (int i = 0; i < 12; i++)
			{
				// i % 3 spreads the appointments round-robin: day 0 gets 0, 3, 6 and 9; day 1 gets
				// 1, 4, 7 and 10; day 2 gets 2, 5, 8 and 11. A start hour of 8 + i gives each one
				// its own hour, e.g. Cita 11 runs from 19:00 to 20:00 two days on.
				DateTime day = Today.AddDays(i % 3);
				Appointment appointment = new Appointment(day, 0, "Cita " + i, day.AddHours(8 + i), day.AddHours(9 + i), 10, mcDayInfoRecurrence.ByDay);
				// The name prefix depends on the index: 0–5 get "Ana", 6–7 lower-case "ana" and
				// 8–11 "Bea". This lets the patient tests check that name matching keeps case.
				appointment.Patient = new Patient("C" + i, (i < 6 ? "Ana" : i < 8 ? "ana" : "Bea") + i, "", "", "", Today, "");
				// Each flag is set on only a few items, so each filter picks known rows. Locked is
				// on Cita 5 only (day 2), Receive on Cita 2 (day 2) and Cita 3 (day 0), and
				// Invoice on Cita 7 only.
				appointment.Locked = i == 5;
				appointment.Receive = i == 2 || i == 3;
				appointment.Invoice = i == 7;
				// Each patient is stored before the appointment that refers to it. The single
				// Commit after the loop writes all 24 objects together.
				client.Set(appointment.Patient);
				client.Set(appointment);
			}
			client.Commit();
			// The user picks today in the month calendar, as the diary starts.
			MonthCalendar month = window.Field<MonthCalendar>("monthCalendarAppointment");
			System.Drawing.Rectangle cell = month.GetDayRectangle(Today);
			// The press lands 2 pixels inside today's cell, so the hit test falls on that day and
			// not on a border.
			Raise(month, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
			return window;
		}

		/// <summary>The texts of the rows shown, shortest first.</summary>
		static string[] Shown(NeedleWindow window, string grid)
		{
			// Sorting by length, then by text, puts "Cita 10" after "Cita 9", so expected arrays
			// are written in numeric order. The grid itself keeps its bound order, and row indexes
			// given to DoubleClickRow refer to that order.
			return window.Field<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
				.Select(row => row.DataBoundItem.ToString()).OrderBy(text => text.Length).ThenBy(text => text).ToArray();
		}

		static void Search(NeedleWindow window, string box, string text, string button = "ribbonMenuAppointmentButtonSearch")
		{
			// The text is set directly, then PerformClick runs the button's Click handler. Pump
			// lets work queued by that handler finish before the caller reads the grid.
			window.Field<TextBox>(box).Text = text;
			window.Field<Button>(button).PerformClick();
			NeedleWindow.Pump();
		}

		static decimal Spin(NeedleWindow window, string spinner, int value = 0)
		{
			NumericUpDown control = window.Field<NumericUpDown>(spinner);
			// A value of 0, the default, leaves the spinner unchanged and only reads it back;
			// tests use this to see derived values such as the page count. Because of this, no
			// spinner can be set to 0 through this helper.
			if (value > 0)
				control.Value = value;
			NeedleWindow.Pump();
			return control.Value;
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			// Passing e.GetType() as the parameter type picks the overload taking exactly that
			// event type, e.g. OnMouseDown(MouseEventArgs). The protected handler then runs as if
			// the platform had raised the event.
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
			NeedleWindow.Pump();
		}

		/// <summary>Clicks a row of the grid, then double-clicks it.</summary>
		static void DoubleClickRow(DataGridView grid, int row)
		{
			// The rectangle comes from the first visible column, and the press goes 3 pixels
			// inside that cell.
			System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, row, false);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0);
			// Down and up first make the row current, so the double-click that follows acts on
			// that row. The double-click reuses the same point with a click count of 2.
			Raise(grid, "OnMouseDown", e);
			Raise(grid, "OnMouseUp", e);
			Raise(grid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, e.X, e.Y, 0));
		}

		[Fact]
		public void AppointmentSearchFiltersByDayTextAndFlags()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Citas", "Búsqueda de citas");
				Assert.Equal("Búsqueda de citas", window.Field<TabControl>("tabControlNeedle").SelectedTab.Title);

				// Today+1 holds Cita 1, 4, 7 and 10. An empty text searches by the picked day
				// alone.
				window.Field<DatePicker>("datePickerQueryAppointments").Value = Today.AddDays(1);
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				Assert.Equal(new[] { "Cita 1", "Cita 4", "Cita 7", "Cita 10" }, Shown(window, "dataGridViewAppointments"));
				// The name column shows the patient of the row.
				DataGridView grid = window.Field<DataGridView>("dataGridViewAppointments");
				Assert.Equal(((IAppointment)grid.Rows[0].DataBoundItem).Patient.Name, grid.Rows[0].Cells["AppointmentPatientNameColumn"].FormattedValue);

				// The text matches without regard to case. "cITA 1" finds Cita 1, 10 and 11, which
				// lie on days 1 and 2, so a non-empty text is not limited to the picked day.
				Search(window, "promptedTextBoxAppointmentsSearch", "cITA 1");
				Assert.Equal(new[] { "Cita 1", "Cita 10", "Cita 11" }, Shown(window, "dataGridViewAppointments"));

				// A ticked flag narrows the day's or the text's results.
				window.Field<CheckBox>("checkBoxReceiveQuery").Checked = true;
				// Receive is set only on Cita 2 and 3, so "cita 3" with the flag ticked keeps just
				// Cita 3.
				Search(window, "promptedTextBoxAppointmentsSearch", "cita 3");
				Assert.Equal(new[] { "Cita 3" }, Shown(window, "dataGridViewAppointments"));
				// Day 2 with Receive ticked keeps Cita 2 only, because Cita 3 lies on day 0.
				window.Field<DatePicker>("datePickerQueryAppointments").Value = Today.AddDays(2);
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				Assert.Equal(new[] { "Cita 2" }, Shown(window, "dataGridViewAppointments"));
				window.Field<CheckBox>("checkBoxReceiveQuery").Checked = false;
				// Locked is set only on Cita 5, which lies on day 2. Moving to day 1 with this
				// flag ticked therefore shows nothing.
				window.Field<CheckBox>("checkBoxLockedQuery").Checked = true;
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				Assert.Equal(new[] { "Cita 5" }, Shown(window, "dataGridViewAppointments"));
				window.Field<DatePicker>("datePickerQueryAppointments").Value = Today.AddDays(1);
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				Assert.Empty(Shown(window, "dataGridViewAppointments"));

				window.Field<CheckBox>("checkBoxLockedQuery").Checked = false;
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				// Unticking the flag brings back all four appointments of day 1. Messages stays
				// empty for the whole sequence, so no search raised a message box.
				Assert.Equal(4, Shown(window, "dataGridViewAppointments").Length);
				Assert.Empty(window.Messages);
			}
		}

		[Fact]
		public void AppointmentResultsArePagedBySizeAndCount()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Citas", "Búsqueda de citas");
				// "cita" matches all twelve appointments, but only ten rows show before any paging
				// is set.
				Search(window, "promptedTextBoxAppointmentsSearch", "cita");
				Assert.Equal(10, Shown(window, "dataGridViewAppointments").Length);

				// 12 results at 5 per page give ceil(12 / 5) = 3 pages. Page 1 holds Cita 0..4,
				// and page 3 holds the remaining two.
				Spin(window, "numericUpDownPageSizeAppointments", 5);
				Assert.Equal(3, Spin(window, "numericUpDownPageCountAppointments"));
				Assert.Equal(new[] { "Cita 0", "Cita 1", "Cita 2", "Cita 3", "Cita 4" }, Shown(window, "dataGridViewAppointments"));
				Spin(window, "numericUpDownPageAppointments", 3);
				Assert.Equal(new[] { "Cita 10", "Cita 11" }, Shown(window, "dataGridViewAppointments"));
				Spin(window, "numericUpDownPageAppointments", 2);
				Assert.Equal(new[] { "Cita 5", "Cita 6", "Cita 7", "Cita 8", "Cita 9" }, Shown(window, "dataGridViewAppointments"));

				// Setting the page count derives the size instead: ceil(12 / 2) = 6 per page. Page
				// 2, still selected, now holds Cita 6..11.
				Spin(window, "numericUpDownPageCountAppointments", 2);
				Assert.Equal(6, Spin(window, "numericUpDownPageSizeAppointments"));
				Assert.Equal(new[] { "Cita 6", "Cita 7", "Cita 8", "Cita 9", "Cita 10", "Cita 11" }, Shown(window, "dataGridViewAppointments"));
			}
		}

		[Fact]
		public void ASelectedResultIsTheCurrentAppointmentAndADoubleClickOpensIt()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Citas", "Búsqueda de citas");
				window.Field<DatePicker>("datePickerQueryAppointments").Value = Today.AddDays(2);
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				DataGridView grid = window.Field<DataGridView>("dataGridViewAppointments");
				// Day 2 gives four rows; row 1 is the second in the grid's bound order.
				DoubleClickRow(grid, 1);

				IAppointment chosen = (IAppointment)grid.Rows[1].DataBoundItem;
				// The double-click makes the row's own object the current appointment and the
				// property grid's selection. It also switches to the "Cita" tab and shows the
				// appointment's text in the editor.
				Assert.Same(chosen, window.Form.Appointment);
				Assert.Same(chosen, window.Field<PropertyGrid>("propertyGrid").SelectedObject);
				Assert.Equal("Cita", window.Field<TabControl>("tabControlNeedle").SelectedTab.Title);
				Assert.Equal(chosen.String, window.Field<Control>("textEditAppointment").Text);
			}
		}

		[Fact]
		public void PatientSearchFiltersByNameAndCodePagesAndOpens()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Pacientes", "Búsqueda de pacientes");
				Assert.Equal("Búsqueda de pacientes", window.Field<TabControl>("tabControlNeedle").SelectedTab.Title);
				// An empty name with no code lists all twelve patients, of which ten show.
				Search(window, "promptedTextBoxPatientsSearch", "", "ribbonMenuButtonPatientSearch");
				Assert.Equal(10, Shown(window, "dataGridViewPatients").Length);
				Spin(window, "numericUpDownPageSizePatients", 5);
				// 12 patients at 5 per page give 3 pages; the last page holds only Bea10 and
				// Bea11.
				Assert.Equal(3, Spin(window, "numericUpDownPageCountPatients"));
				Spin(window, "numericUpDownPagePatients", 3);
				Assert.Equal(new[] { "Bea10", "Bea11" }, Shown(window, "dataGridViewPatients"));

				// Names match with case, so "ana6" and "ana7" are left out.
				Search(window, "promptedTextBoxPatientsSearch", "Ana", "ribbonMenuButtonPatientSearch");
				// The new search goes back to page 1 although page 3 was selected, while the size
				// of 5 stays. Six matches make two pages, so page 2 holds only Ana5.
				Assert.Equal(new[] { "Ana0", "Ana1", "Ana2", "Ana3", "Ana4" }, Shown(window, "dataGridViewPatients"));
				Spin(window, "numericUpDownPagePatients", 2);
				Assert.Equal(new[] { "Ana5" }, Shown(window, "dataGridViewPatients"));

				// This search clears the name box, so the code search that follows isn't narrowed
				// by "Ana".
				Search(window, "promptedTextBoxPatientsSearch", "", "ribbonMenuButtonPatientSearch");
				Search(window, "promptedTextBoxPatientsCODE", "C1", "ribbonMenuButtonPatientSearch");
				// "C1" matches C1, C10 and C11. The grid keeps them in that order, so the grid's
				// row 1 is C10 (Bea10), although Shown lists Ana1 first.
				Assert.Equal(new[] { "Ana1", "Bea10", "Bea11" }, Shown(window, "dataGridViewPatients"));

				DoubleClickRow(window.Field<DataGridView>("dataGridViewPatients"), 1);
				Assert.Equal("Paciente", window.Field<TabControl>("tabControlNeedle").SelectedTab.Title);
				Assert.Equal("C10", window.Form.Patient.CODE);
				Assert.Equal("Bea10", window.Field<Control>("textBoxName").Text);
			}
		}

		[Fact]
		public void ThePageSpinnersBeforeAnySearchChangeNothing()
		{
			// A bare window without Diary, on which no search has run.
			using (NeedleWindow window = new NeedleWindow())
			{
				window.Click("Citas", "Búsqueda de citas");
				Spin(window, "numericUpDownPageAppointments", 2);
				Spin(window, "numericUpDownPageCountAppointments", 2);
				window.Click("Pacientes", "Búsqueda de pacientes");
				Spin(window, "numericUpDownPagePatients", 2);
				Spin(window, "numericUpDownPageCountPatients", 2);
				// The appointment list stays null, so moving the spinners alone started no query.
				Assert.Null(window.Field<object>("bindingListAppointments"));
			}
		}

		[Fact]
		public void ASearchThatMatchesNothingShowsAnEmptyGrid()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Citas", "Búsqueda de citas");
				Search(window, "promptedTextBoxAppointmentsSearch", "nada");
				Assert.Empty(Shown(window, "dataGridViewAppointments"));
				// With no results, both the page count and the current page stay at 1 rather than
				// 0.
				Assert.Equal(1, Spin(window, "numericUpDownPageCountAppointments"));
				Assert.Equal(1, Spin(window, "numericUpDownPageAppointments"));
				Assert.Empty(window.Messages);
			}
		}

		[Fact]
		public void ABiggerPageSizeOnTheLastPageKeepsThePageWithinTheResults()
		{
			using (NeedleWindow window = Diary())
			{
				window.Click("Citas", "Búsqueda de citas");
				Search(window, "promptedTextBoxAppointmentsSearch", "cita");
				// 12 results at 3 per page give 4 pages. From page 4, a size of 5 gives only 3
				// pages, so the page drops to the new maximum of 3, which shows the last two.
				Spin(window, "numericUpDownPageSizeAppointments", 3);
				Spin(window, "numericUpDownPageAppointments", 4);
				Spin(window, "numericUpDownPageSizeAppointments", 5);
				Assert.Equal(3, Spin(window, "numericUpDownPageAppointments"));
				Assert.Equal(3, window.Field<NumericUpDown>("numericUpDownPageAppointments").Maximum);
				Assert.Equal(new[] { "Cita 10", "Cita 11" }, Shown(window, "dataGridViewAppointments"));
			}
		}

		[Fact]
		public void AnAppointmentWithoutTextIsFoundByItsDayButSkippedByATextSearch()
		{
			using (NeedleWindow window = Diary())
			{
				IObjectContainer client = window.Field<IObjectContainer>("client");
				// Stored directly in the database with null text, today from 20:00 to 21:00, next
				// to the four appointments of today from Diary.
				client.Set(new Appointment(Today, 0, null, Today.AddHours(20), Today.AddHours(21), 10, mcDayInfoRecurrence.ByDay));
				client.Commit();
				window.Click("Citas", "Búsqueda de citas");
				window.Field<DatePicker>("datePickerQueryAppointments").Value = Today;
				Search(window, "promptedTextBoxAppointmentsSearch", "");
				// This day search counts the grid's rows instead of calling Shown, which sorts by
				// each row's text. All five appointments are found, including the one without
				// text.
				Assert.Equal(5, window.Field<DataGridView>("dataGridViewAppointments").Rows.Count);
				Search(window, "promptedTextBoxAppointmentsSearch", "cita 1");
				// The text search leaves out the appointment without text and shows no message.
				Assert.Equal(new[] { "Cita 1", "Cita 10", "Cita 11" }, Shown(window, "dataGridViewAppointments"));
				Assert.Empty(window.Messages);
			}
		}
	}
}
