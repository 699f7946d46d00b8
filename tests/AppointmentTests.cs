/*
 * Tests the appointment workflow of the main window end to end. Helpers use reflection to reach
 * private fields and protected event handlers: they select a day on the month calendar, type into
 * the day view, click link boxes and store patients straight into the db4o container. Tests cover
 * the Cita tab, saving, patient linking, save-all, delete, copy-paste and tab closing. Restart
 * tests open two windows over one folder in turn, so the second reads what the first saved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.UI.Controls.Day;
using needle.UI.Controls.RibbonStyle;
using needle.UI.Controls.TextBox;
using Xunit;
using CheckBox = needle.UI.Controls.Flat.Windows.Forms.CheckBox;
using FlatTextBox = needle.UI.Controls.Flat.Windows.Forms.TextBox;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;
using TextEditorControl = needle.UI.Controls.Editor.TextEditorControl;

namespace needle.Tests
{
	public class AppointmentTests
	{
		/// <summary>
		/// Three days after today, so it differs from today. SelectDay turns the month calendar to
		/// its month before clicking it.
		/// </summary>
		static readonly DateTime Day = DateTime.Today.AddDays(3);

		/// <summary>Presses, releases and clicks the mouse at the point, as a user's click does.</summary>
		static void ClickAt(Control control, Point point)
		{
			MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
			// Press, release, then click, each raised through Protected with the same left-button
			// arguments.
			foreach (string method in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
				Protected(control, method, args);
		}

		static void Protected(object target, string method, object args)
		{
			// The method is chosen among non-public instance methods by the runtime type of args,
			// which selects the right overload when a control has several handlers of one name.
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
				.Invoke(target, new[] { args });
			NeedleWindow.Pump();
		}

		static Point Centre(Rectangle r)
		{
			// Uses integer halves: a rectangle at (10, 20) sized 31 by 15 gives the centre (25,
			// 27).
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		static void SelectDay(NeedleWindow window)
		{
			MonthCalendar month = window.Field<MonthCalendar>("monthCalendarAppointment");
			// Turning the calendar to Day's month first ensures GetDayRectangle measures a day on
			// the page that is then clicked.
			month.SetMonth(Day.Year, Day.Month);
			ClickAt(month, Centre(month.GetDayRectangle(Day)));
		}

		static string SelectedTab(NeedleWindow window)
		{
			return window.Field<TabControl>("tabControlNeedle").SelectedTab.Title;
		}

		static IAppointment[] Stored(NeedleWindow window)
		{
			return window.Field<IObjectContainer>("client").Query<IAppointment>(a => true).ToArray();
		}

		/// <summary>Stores the patients given, then Ana Pérez (code C7).</summary>
		static void StorePatients(NeedleWindow window, params Patient[] others)
		{
			// The patient coded C7 is always stored after any others, so the link tests must find
			// it among several patients.
			IObjectContainer client = window.Field<IObjectContainer>("client");
			foreach (Patient patient in others.Concat(new[] { new Patient("C7", "Ana Pérez", "Taller", "Calle 1", "555 123", new DateTime(1980, 5, 1), "") }))
				client.Set(patient);
			client.Commit();
		}

		/// <summary>Types the text in the link box and clicks its link.</summary>
		static void Link(NeedleWindow window, string box, string text)
		{
			LinkTextBox link = window.Field<LinkTextBox>(box);
			link.Text = text;
			// The link is the box's single Label child, and raising its protected OnClick stands
			// in for a real click on it.
			Protected(link.Controls.OfType<Label>().Single(), "OnClick", EventArgs.Empty);
		}

		static IAppointment NewAppointment(NeedleWindow window)
		{
			SelectDay(window);
			window.Click("Citas", "Nueva cita");
			// Read right after the command, Form.Appointment is the appointment the Cita tab now
			// edits.
			return window.Form.Appointment;
		}

		/// <summary>Opens the day's diary and types an appointment into its 8:00 slot; returns where it is drawn.</summary>
		static Point TypeInDiary(NeedleWindow window, DayCalendar view)
		{
			SelectDay(window);
			window.Click("Citas", "Diario de citas");
			// The centre of the 8:00 slot on Day is both where the click lands and, once returned,
			// where tests later look for the appointment.
			Point at = Centre(view.GetSlotRectangle(Day.AddHours(8)));
			ClickAt(view, at);
			// Typing R and pressing Enter makes the appointment whose text the tests later expect
			// as "Cita, [R].".
			Protected(view, "OnKeyPress", new KeyPressEventArgs('R'));
			Protected(view, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			return at;
		}

		[Fact]
		public void NewAppointmentOpensItsTabAndSavingStoresItAcrossARestart()
		{
			string folder = NeedleWindow.NewFolder();
			using (NeedleWindow window = new NeedleWindow(folder))
			{
				IAppointment appointment = NewAppointment(window);
				Assert.Equal("Cita", SelectedTab(window));
				Assert.Equal("[Nueva cita, sin contenido.]", appointment.String);
				Assert.Equal(Day, appointment.StartDate.Date);
				// The start is expected within a minute of now, and the end thirty minutes later,
				// with a tenth of a minute of slack.
				Assert.InRange((DateTime.Now.TimeOfDay - appointment.StartDate.TimeOfDay).TotalMinutes, 0, 1);
				Assert.InRange((appointment.EndDate - appointment.StartDate).TotalMinutes, 30, 30.1);
				Assert.Equal(Define.Options.Price, appointment.Price);
				window.Click("Citas", "Guardar cita");
			}
			// A second window over the same folder reopens the saved calendar, showing that the
			// save reached the file.
			using (NeedleWindow window = new NeedleWindow(folder))
			{
				SelectDay(window);
				window.Click("Citas", "Búsqueda de citas");
				window.Field<RibbonMenuButton>("ribbonMenuAppointmentButtonSearch").PerformClick();
				DataGridView grid = window.Field<DataGridView>("dataGridViewAppointments");
				Assert.Equal("[Nueva cita, sin contenido.]", ((IAppointment)grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).String);
			}
		}

		[Fact]
		public void EditedTextAndFlagsAreSavedAcrossARestart()
		{
			string folder = NeedleWindow.NewFolder();
			using (NeedleWindow window = new NeedleWindow(folder))
			{
				IAppointment appointment = NewAppointment(window);
				window.Field<TextEditorControl>("textEditAppointment").Text = "Revisión";
				foreach (string box in new[] { "checkBoxLocked", "checkBoxInvoice", "checkBoxReceive" })
					window.Field<CheckBox>(box).Checked = true;
				Assert.Equal("Revisión", appointment.String);
				Assert.True(appointment.Locked && appointment.Invoice && appointment.Receive);
				// The colour is expected to stay MaskColor after the flags are ticked and to
				// become InvoiceColor only once Guardar cita runs.
				Assert.Equal(Define.Options.MaskColor, appointment.GradientBackColor);
				window.Click("Citas", "Guardar cita");
				Assert.Equal(Define.Options.InvoiceColor, appointment.GradientBackColor);
			}
			using (NeedleWindow window = new NeedleWindow(folder))
			{
				IAppointment stored = Stored(window).Single();
				Assert.Equal("Revisión", stored.String);
				Assert.True(stored.Locked && stored.Invoice && stored.Receive);
			}
		}

		[Fact]
		public void TheFlagsOfTheCitaTabLeftOpenAfterGuardarCalendarioChangeNothing()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				NewAppointment(window);
				// Saving the whole calendar is expected to clear Form.Appointment while the Cita
				// tab stays selected. Ticking its boxes afterwards must not attach any
				// appointment.
				window.Click("Consulta", "Guardar calendario");
				Assert.Null(window.Form.Appointment);
				Assert.Equal("Cita", SelectedTab(window));
				foreach (string box in new[] { "checkBoxLocked", "checkBoxInvoice", "checkBoxReceive" })
					window.Field<CheckBox>(box).Checked = true;
				Assert.Null(window.Form.Appointment);
			}
		}

		[Fact]
		public void TheNameLinkLinksAStoredPatientAndFillsThePatientTab()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// A patient with an empty code is stored first, so the name search has another
				// patient to pass over.
				StorePatients(window, new Patient("", "Luis", "", "", "", DateTime.Today, ""));
				IAppointment appointment = NewAppointment(window);
				// The name is typed in lower case and is still expected to match the patient coded
				// C7.
				Link(window, "linkTextBoxName", "ana pérez");
				Assert.Equal("C7", appointment.Patient.CODE);
				Assert.Equal("Ana Pérez", window.Field<FlatTextBox>("textBoxName").Text);
				Assert.Equal("555 123", window.Field<FlatTextBox>("textBoxPhone").Text);
			}
		}

		[Fact]
		public void TheCodeLinkFindsByCodeSavingTakesThePatientColourAndAnUnknownNameUnlinks()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				StorePatients(window);
				IAppointment appointment = NewAppointment(window);
				// Lower-case c7 is expected to match the code C7.
				Link(window, "linkTextBoxCODE", "c7");
				Assert.Equal("Ana Pérez", appointment.Patient.Name);
				window.Field<TextEditorControl>("textEditAppointment").Text = "Revisión";
				window.Click("Citas", "Guardar cita");
				Assert.Equal(Define.Options.PatientColor, appointment.GradientBackColor);
				// A name that no stored patient has is expected to unlink the appointment, leaving
				// Patient null.
				Link(window, "linkTextBoxName", "Nadie");
				Assert.Null(appointment.Patient);
			}
		}

		[Fact]
		public void SaveAllStoresTheWorkingListNewOnesIncluded()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				DayCalendar view = window.Field<DayCalendar>("dayCalendarAppointments");
				Point at = TypeInDiary(window, view);
				// A second, empty appointment is made with the ribbon button and its tab is closed
				// unsaved. Guardar citas must still store it.
				window.Field<RibbonMenuButton>("ribbonMenuButtonAppointmentNew").PerformClick();
				window.Click("Citas", "Cerrar cita");
				window.Click("Citas", "Guardar citas");
				// Ordinal sorting fixes the order: 'C' comes before '[' in code points, so the
				// diary entry is first.
				Assert.Equal(new[] { "Cita, [R].", "[Nueva cita, sin contenido.]" }, Stored(window).Select(a => a.String).OrderBy(s => s, StringComparer.Ordinal));
				Assert.Equal("Cita, [R].", view.GetAppointmentAt(at.X, at.Y).String);
			}
		}

		[Fact]
		public void DeleteAsksAndOnlyYesRemovesItFromTheFileAndTheDayView()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				DayCalendar view = window.Field<DayCalendar>("dayCalendarAppointments");
				Point at = TypeInDiary(window, view);
				window.Click("Citas", "Guardar citas");
				// Clicking the slot again selects the saved appointment, which Eliminar cita then
				// acts on.
				ClickAt(view, at);
				// Answer is the reply given to the window's confirmation. No must leave the
				// appointment both stored and drawn.
				window.Answer = DialogResult.No;
				window.Click("Citas", "Eliminar cita..");
				Assert.Equal("Desea eliminar cita?", window.Messages.Single());
				Assert.NotNull(view.GetAppointmentAt(at.X, at.Y));
				ClickAt(view, at);
				window.Answer = DialogResult.Yes;
				window.Click("Citas", "Eliminar cita..");
				Assert.Empty(Stored(window));
				Assert.Null(view.GetAppointmentAt(at.X, at.Y));
			}
		}

		[Fact]
		public void PasteMakesANewAppointmentFromACopyAndTakesText()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The clipboard is cleared first so that Pegar starts disabled whatever an earlier
				// test left on it.
				Clipboard.Clear();
				IAppointment appointment = NewAppointment(window);
				Assert.False(window.Menu("Edición", "Pegar").Enabled);
				window.Click("Edición", "Copiar");
				window.Click("Edición", "Pegar");
				IAppointment pasted = window.Form.Appointments.Last();
				Assert.NotSame(appointment, pasted);
				// A pasted copy wraps the copied text as "Cita, [text]." and keeps the original's
				// start and end.
				Assert.Equal("Cita, [[Nueva cita, sin contenido.]].", pasted.String);
				Assert.Equal(new[] { appointment.StartDate, appointment.EndDate }, new[] { pasted.StartDate, pasted.EndDate });
				// With plain text on the clipboard, Pegar is expected to replace the open
				// appointment's text instead of making a copy.
				Clipboard.SetText("Control");
				window.Click("Edición", "Pegar");
				Assert.Equal("Control", appointment.String);
			}
		}

		[Fact]
		public void ClosingTheTabsReturnsToTheDiaryThenTheCalendar()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				SelectDay(window);
				window.Click("Citas", "Diario de citas");
				window.Click("Citas", "Nueva cita");
				window.Click("Citas", "Cerrar cita");
				// Closing goes back one level at a time: Cerrar cita returns to the diary, and
				// Cerrar citas returns to the calendar.
				Assert.Equal("Diario de citas", SelectedTab(window));
				window.Click("Citas", "Cerrar citas");
				Assert.Equal("Calendario de la consulta", SelectedTab(window));
			}
		}

		[Fact]
		public void EditWithNoAppointmentDoesNothing()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				Assert.False(window.Menu("Citas", "Editar cita..").Enabled);
				// The ribbon button is pressed directly even though the menu entry is disabled, to
				// check that the command itself does nothing.
				window.Field<RibbonMenuButton>("ribbonMenuButtonAppointmentEdit").PerformClick();
				Assert.Equal("Calendario de la consulta", SelectedTab(window));
			}
		}
	}
}
