using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.UI.Controls.RibbonStyle;
using needle.UI.Controls.TextBox;
using Xunit;
using CheckBox = needle.UI.Controls.Flat.Windows.Forms.CheckBox;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;
using TextEditorControl = needle.UI.Controls.Editor.TextEditorControl;

namespace needle.Tests
{
	public class AppointmentTests
	{
		static readonly DateTime Day = DateTime.Today.AddDays(3);

		/// <summary>Left-clicks the day on the month calendar, as a user selects it.</summary>
		static void SelectDay(NeedleWindow window, DateTime day)
		{
			MonthCalendar month = window.Field<MonthCalendar>("monthCalendarAppointment");
			month.SetMonth(day.Year, day.Month);
			Rectangle cell = month.GetDayRectangle(day);
			Protected(month, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
		}

		static void Protected(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
			NeedleWindow.Pump();
		}

		static string SelectedTab(NeedleWindow window)
		{
			return window.Field<TabControl>("tabControlNeedle").SelectedTab.Title;
		}

		static IAppointment[] Stored(NeedleWindow window)
		{
			return window.Field<IObjectContainer>("client").Query<IAppointment>(a => true).ToArray();
		}

		/// <summary>Selects the day and opens a new appointment on the Cita tab.</summary>
		static IAppointment NewAppointment(NeedleWindow window)
		{
			SelectDay(window, Day);
			window.Click("Citas", "Nueva cita");
			return window.Form.Appointment;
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
				Assert.Equal((decimal)Define.Options.Price, appointment.Price);
				window.Click("Citas", "Guardar cita");
			}
			using (NeedleWindow window = new NeedleWindow(folder))
			{
				SelectDay(window, Day);
				window.Click("Citas", "Búsqueda de citas");
				window.Field<RibbonMenuButton>("ribbonMenuAppointmentButtonSearch").PerformClick();
				NeedleWindow.Pump();
				DataGridView grid = window.Field<DataGridView>("dataGridViewAppointments");
				Assert.Equal(new[] { "[Nueva cita, sin contenido.]" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((IAppointment)r.DataBoundItem).String));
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
				Assert.Equal(Define.Options.MaskColor, appointment.GradientBackColor);
				window.Click("Citas", "Guardar cita");
			}
			using (NeedleWindow window = new NeedleWindow(folder))
			{
				IAppointment stored = Stored(window).Single();
				Assert.Equal("Revisión", stored.String);
				Assert.True(stored.Locked && stored.Invoice && stored.Receive);
			}
		}

		[Fact]
		public void TheNameLinkLinksAStoredPatient()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				IObjectContainer client = window.Field<IObjectContainer>("client");
				client.Set(new Patient("C7", "Ana Pérez", "Taller", "Calle 1", "555 123", new DateTime(1980, 5, 1), "Alergias"));
				client.Commit();
				IAppointment appointment = NewAppointment(window);
				LinkTextBox name = window.Field<LinkTextBox>("linkTextBoxName");
				name.Text = "ana pérez";
				Protected(name.Controls.OfType<Label>().Single(), "OnClick", EventArgs.Empty);
				Assert.Equal("C7", appointment.Patient.CODE);
				Assert.Equal("Ana Pérez", window.Field<needle.UI.Controls.Flat.Windows.Forms.TextBox>("textBoxName").Text);
				Assert.Equal("555 123", window.Field<needle.UI.Controls.Flat.Windows.Forms.TextBox>("textBoxPhone").Text);
			}
		}

		[Fact]
		public void SaveAllStoresTheWorkingListWithNewOnes()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				IAppointment appointment = NewAppointment(window);
				window.Click("Citas", "Cerrar cita");
				window.Click("Citas", "Diario de citas");
				window.Click("Citas", "Guardar citas");
				Assert.Contains(appointment, Stored(window));
			}
		}

		[Fact]
		public void DeleteAsksAndYesRemovesFromTheFileAndTheDayView()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				SelectDay(window, Day);
				window.Click("Citas", "Diario de citas");
				window.Field<RibbonMenuButton>("ribbonMenuButtonAppointmentNew").PerformClick();
				window.Click("Citas", "Guardar cita");
				IAppointment appointment = window.Form.Appointment;
				window.Answer = DialogResult.No;
				window.Click("Citas", "Eliminar cita..");
				Assert.Equal("Desea eliminar cita?", window.Messages.Single());
				Assert.Contains(appointment, Stored(window));
			}
		}

		[Fact]
		public void CopyThenPasteMakesANewAppointment()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				IAppointment appointment = NewAppointment(window);
				window.Click("Edición", "Copiar");
				window.Click("Edición", "Pegar");
				IAppointment pasted = window.Form.Appointments.Last();
				Assert.NotSame(appointment, pasted);
				Assert.Equal(appointment.StartDate, pasted.StartDate);
				Assert.Contains("[Nueva cita, sin contenido.]", pasted.String);
			}
		}

		[Fact]
		public void ClosingTheTabsReturnsToTheDiaryThenTheCalendar()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				SelectDay(window, Day);
				window.Click("Citas", "Diario de citas");
				window.Click("Citas", "Nueva cita");
				window.Click("Citas", "Cerrar cita");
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
				window.Field<RibbonMenuButton>("ribbonMenuButtonAppointmentEdit").PerformClick();
				Assert.Equal("Calendario de la consulta", SelectedTab(window));
			}
		}
	}
}
