using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.UI.Controls.Day;
using Xunit;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;

namespace needle.Tests
{
	public class CalendarTests
	{
		static readonly DateTime Day1 = new DateTime(2031, 3, 4), Day2 = new DateTime(2031, 3, 5), Day3 = new DateTime(2031, 3, 12);

		/// <summary>Raises a protected On... method of a control as its window messages would.</summary>
		static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			NeedleWindow.Pump();
		}

		static Point Center(Rectangle r)
		{
			Assert.False(r.IsEmpty, "not shown");
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>Clicks a day of the month calendar, with the Control key held when ctrl.</summary>
		static void ClickDay(NeedleWindow w, DateTime day, MouseButtons button = MouseButtons.Left, bool ctrl = false)
		{
			MonthCalendar month = w.Field<MonthCalendar>("monthCalendarAppointment");
			Point p = Center(month.GetDayRectangle(day));
			if (ctrl)
				Raise(month, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
			Raise(month, "OnMouseDown", new MouseEventArgs(button, 1, p.X, p.Y, 0));
			Raise(month, "OnMouseUp", new MouseEventArgs(button, 1, p.X, p.Y, 0));
			if (ctrl)
				Raise(month, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
		}

		/// <summary>Clicks the day view at a point: press, then the click and the release, in the order Mono raises them.</summary>
		static void ClickAt(NeedleWindow w, Point p, MouseButtons button = MouseButtons.Left)
		{
			DayCalendar day = w.Field<DayCalendar>("dayCalendarAppointments");
			foreach (string method in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
				Raise(day, method, new MouseEventArgs(button, 1, p.X, p.Y, 0));
		}

		/// <summary>Types text into the day view, or into its open editor, and ends with key.</summary>
		static void Type(NeedleWindow w, string text, Keys key = Keys.Enter)
		{
			DayCalendar day = w.Field<DayCalendar>("dayCalendarAppointments");
			foreach (char c in text)
				Raise(day, "OnKeyPress", new KeyPressEventArgs(c));
			if (key != Keys.None)
				Raise(day, "OnKeyDown", new KeyEventArgs(key));
		}

		static Appointment Store(NeedleWindow w, DateTime start, string text, Patient patient = null)
		{
			Appointment a = new Appointment(start.Date, 0, text, start, start.AddMinutes(30), 0, mcDayInfoRecurrence.ByDay);
			a.Patient = patient;
			IObjectContainer client = w.Field<IObjectContainer>("client");
			client.Set(a);
			client.Commit();
			return a;
		}

		/// <summary>Selects the days on the month calendar (the first with a click, the others with Control+click) and opens the day view.</summary>
		static DayCalendar OpenDays(NeedleWindow w, params DateTime[] days)
		{
			w.Field<needle.UI.Controls.Flat.Windows.Forms.DatePicker>("dateTimePickerCalendarDate").Value = days[0];
			NeedleWindow.Pump();
			for (int i = 0; i < days.Length; i++)
				ClickDay(w, days[i], MouseButtons.Left, i > 0);
			w.Click("Consulta", "Diario de citas");
			return w.Field<DayCalendar>("dayCalendarAppointments");
		}

		static string Status(NeedleWindow w)
		{
			return w.Field<StatusBarPanel>("StatusBarNeedlePanel").Text;
		}

		[Fact]
		public void SelectedDaysShowInTheDayViewWithTheirAppointments()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno"), b = Store(w, Day3.AddHours(11), "dos");
				DayCalendar day = OpenDays(w, Day1, Day2, Day3);
				Assert.Equal("Diario de citas", w.Field<TabControl>("tabControlNeedle").SelectedTab.Title);
				Assert.Equal(3, day.DaysToShow);
				Assert.Same(a, day.GetAppointmentAt(Center(day.GetSlotRectangle(a.StartDate)).X, Center(day.GetSlotRectangle(a.StartDate)).Y));
				Assert.Same(b, day.GetAppointmentAt(Center(day.GetSlotRectangle(b.StartDate)).X, Center(day.GetSlotRectangle(b.StartDate)).Y));
				Assert.False(day.GetSlotRectangle(Day2.AddHours(10)).IsEmpty);
				Assert.Equal("Hay 2 citas señaladas.", Status(w));
			}
		}

		static IAppointment At(DayCalendar day, DateTime time)
		{
			Point p = Center(day.GetSlotRectangle(time));
			return day.GetAppointmentAt(p.X, p.Y);
		}

		[Fact]
		public void TypingInASlotMakesAnAppointmentForThePatient()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Patient ana = new Patient("A1", "Ana", "", "", "", DateTime.Today, "");
				Store(w, Day1.AddHours(9), "uno", ana);
				DayCalendar day = OpenDays(w, Day1, Day2);
				ClickAt(w, Center(day.GetSlotRectangle(Day2.AddHours(10))));
				Type(w, "Ana");
				IAppointment made = At(day, Day2.AddHours(10));
				Assert.Equal("Cita, [Ana].", made.String);
				Assert.Equal(Day2.AddHours(10), made.StartDate);
				Assert.Equal(needle.Define.Options.NewColor, made.GradientBackColor);
				Assert.Same(ana, made.Patient);
			}
		}

		static void Key(NeedleWindow w, Keys key)
		{
			Raise(w.Field<DayCalendar>("dayCalendarAppointments"), "OnKeyDown", new KeyEventArgs(key));
		}

		[Fact]
		public void F2EditsAnAppointmentInPlaceEnterKeepsEscapeDrops()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno");
				DayCalendar day = OpenDays(w, Day1);
				ClickAt(w, Center(day.GetSlotRectangle(a.StartDate)));
				Key(w, Keys.F2);
				Type(w, "s");
				Assert.Equal("unos", a.String);
				Key(w, Keys.F2);
				Type(w, "xx", Keys.Escape);
				Assert.Equal("unos", a.String);
				Assert.False(day.CurrentlyEditing);
			}
		}

		[Fact]
		public void ClickingAnAppointmentOpensItsTabsAndAnEmptySlotClearsThem()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno", new Patient("A1", "Ana", "", "", "", DateTime.Today, ""));
				DayCalendar day = OpenDays(w, Day1);
				TabControl tabs = w.Field<TabControl>("tabControlNeedle");
				ClickAt(w, Center(day.GetSlotRectangle(a.StartDate)));
				Assert.NotNull(tabs.TabPages["Cita"]);
				Assert.NotNull(tabs.TabPages["Paciente"]);
				Assert.Equal("uno", w.Field<Control>("textEditAppointment").Text);
				Assert.Equal("Ana", w.Field<Control>("textBoxName").Text);
				ClickAt(w, Center(day.GetSlotRectangle(Day1.AddHours(10))));
				Assert.Null(tabs.TabPages["Cita"]);
				Assert.Null(tabs.TabPages["Paciente"]);
				Assert.Equal("", w.Field<Control>("textEditAppointment").Text);
			}
		}
	}
}
