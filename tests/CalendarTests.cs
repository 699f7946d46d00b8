/*
 * Tests the month calendar and day view of the main window by raising their protected mouse and
 * key handlers through reflection. Days are picked with clicks and Control+clicks, and slots are
 * clicked and typed into. Appointments are stored straight into the db4o container so the views
 * have data to show. Cases cover multi-day selection and the status bar count, in-place editing,
 * the Cita and Paciente tabs, image popups, the date picker, the DaysToShow cap and saving.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.UI.Controls;
using needle.UI.Controls.Day;
using Xunit;
using DatePicker = needle.UI.Controls.Flat.Windows.Forms.DatePicker;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;

namespace needle.Tests
{
	/// <summary>The month calendar, the day view and their saving, driven as mouse and keys drive them.</summary>
	public class CalendarTests
	{
		/// <summary>
		/// Fixed days: Day2 follows Day1 and Day3 is a week after Day1, so all three share one
		/// month page.
		/// </summary>
		static readonly DateTime Day1 = new DateTime(2031, 3, 4), Day2 = new DateTime(2031, 3, 5), Day3 = new DateTime(2031, 3, 12);

		/// <summary>Raises a protected On... method of a control as its window messages would.</summary>
		static void Raise(Control control, string method, EventArgs e)
		{
			// The lookup is by name alone, which throws AmbiguousMatchException if the control has
			// more than one non-public instance method of that name.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			NeedleWindow.Pump();
		}

		/// <summary>Clicks the middle of r: press, click, release (Mono's order).</summary>
		static void Click(Control control, Rectangle r, MouseButtons button = MouseButtons.Left)
		{
			// An empty rectangle means the day or slot is off screen. Failing here gives a clear
			// message instead of a click at the origin.
			Assert.False(r.IsEmpty, "not shown");
			foreach (string method in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
				Raise(control, method, new MouseEventArgs(button, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
		}

		static MonthCalendar Month(NeedleWindow w) { return w.Field<MonthCalendar>("monthCalendarAppointment"); }
		static DayCalendar Day(NeedleWindow w) { return w.Field<DayCalendar>("dayCalendarAppointments"); }
		static TabControl Tabs(NeedleWindow w) { return w.Field<TabControl>("tabControlNeedle"); }

		/// <summary>Clicks a day of the month calendar, holding the Control key when ctrl.</summary>
		static void ClickDay(NeedleWindow w, DateTime day, MouseButtons button = MouseButtons.Left, bool ctrl = false)
		{
			if (ctrl)
				Raise(Month(w), "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
			Click(Month(w), Month(w).GetDayRectangle(day), button);
			if (ctrl)
				Raise(Month(w), "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
		}

		static void ClickSlot(NeedleWindow w, DateTime time, MouseButtons button = MouseButtons.Left)
		{
			Click(Day(w), Day(w).GetSlotRectangle(time), button);
		}

		/// <summary>Types into the day view (or its open editor), then presses key.</summary>
		static void Type(NeedleWindow w, string text, Keys key = Keys.Enter)
		{
			foreach (char c in text)
				Raise(Day(w), "OnKeyPress", new KeyPressEventArgs(c));
			// A single final key ends the typing. Enter commits, F2 with empty text starts an
			// edit, and Escape cancels.
			Raise(Day(w), "OnKeyDown", new KeyEventArgs(key));
		}

		static IAppointment At(NeedleWindow w, DateTime time)
		{
			Rectangle r = Day(w).GetSlotRectangle(time);
			// Hit-tests the slot's centre, so any appointment covering that time is found.
			return Day(w).GetAppointmentAt(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		static Appointment Store(NeedleWindow w, DateTime start, string text, string patient = null)
		{
			// Stored appointments last thirty minutes. A patient name gives a patient coded "C"
			// plus that name.
			Appointment a = new Appointment(start.Date, 0, text, start, start.AddMinutes(30), 0, mcDayInfoRecurrence.ByDay);
			a.Patient = patient == null ? null : new Patient("C" + patient, patient, "", "", "", DateTime.Today, "");
			w.Field<IObjectContainer>("client").Set(a);
			// Written and committed to the container before any view is opened, so the window
			// loads it as existing data.
			w.Field<IObjectContainer>("client").Commit();
			return a;
		}

		/// <summary>Selects the days on the month calendar: the first with a click, the others with Control+click.</summary>
		static void SelectDays(NeedleWindow w, params DateTime[] days)
		{
			// Setting the picker first shows the first day's month page before any day rectangle
			// is measured.
			w.Field<DatePicker>("dateTimePickerCalendarDate").Value = days[0];
			for (int i = 0; i < days.Length; i++)
				ClickDay(w, days[i], MouseButtons.Left, i > 0);
		}

		static void OpenDays(NeedleWindow w, params DateTime[] days)
		{
			SelectDays(w, days);
			w.Click("Consulta", "Diario de citas");
		}

		[Fact]
		public void SelectedDaysShowInTheDayViewWithTheirAppointments()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno"), b = Store(w, Day3.AddHours(11), "dos");
				OpenDays(w, Day1, Day2, Day3);
				Assert.Equal("Diario de citas", Tabs(w).SelectedTab.Title);
				Assert.Equal(3, Day(w).DaysToShow);
				Assert.Same(a, At(w, a.StartDate));
				Assert.Same(b, At(w, b.StartDate));
				Assert.False(Day(w).GetSlotRectangle(Day2.AddHours(10)).IsEmpty);
				// Three days are selected, but only Day1 and Day3 hold appointments, hence the
				// count of 2.
				Assert.Equal("Hay 2 citas señaladas.", w.Field<StatusBarPanel>("StatusBarNeedlePanel").Text);

				// With "Pendientes" on, the message counts the appointments of the days not locked.
				a.Locked = true;
				// Options.Locked is a shared static setting, so the finally block resets it to
				// keep other tests unaffected.
				needle.Define.Options.Locked = true;
				try
				{
					SelectDays(w, Day1, Day2, Day3);
					// Since a is now locked, only b of the two counts as pending.
					Assert.Equal("Hay 2 citas señaladas. 1 de ellas pendiente.", w.Field<StatusBarPanel>("StatusBarNeedlePanel").Text);
				}
				finally
				{
					needle.Define.Options.Locked = false;
				}
			}
		}

		[Fact]
		public void TypingInASlotMakesAnAppointmentForThePatient()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				IPatient ana = Store(w, Day1.AddHours(9), "uno", "Ana").Patient;
				OpenDays(w, Day1, Day2);
				ClickSlot(w, Day2.AddHours(10));
				Type(w, "Ana");
				IAppointment made = At(w, Day2.AddHours(10));
				Assert.Equal("Cita, [Ana].", made.String);
				// Typing a stored patient's name into an empty slot is expected to link that very
				// patient object and colour the appointment NewColor.
				Assert.Equal(needle.Define.Options.NewColor, made.GradientBackColor);
				Assert.Same(ana, made.Patient);
			}
		}

		[Fact]
		public void F2EditsAnAppointmentInPlaceEnterKeepsEscapeDrops()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno");
				OpenDays(w, Day1);
				ClickSlot(w, a.StartDate);
				Assert.True(Day(w).Focused, "the keys go elsewhere");
				Type(w, "", Keys.F2);
				Type(w, "s");
				// F2 opens the editor on the existing text, s is appended and Enter keeps it, so
				// uno becomes unos.
				Assert.Equal("unos", a.String);
				Type(w, "", Keys.F2);
				// Escape drops the second edit, so xx never reaches the text and editing ends.
				Type(w, "xx", Keys.Escape);
				Assert.Equal("unos", a.String);
				Assert.False(Day(w).CurrentlyEditing);
			}
		}

		[Fact]
		public void ClickingAnAppointmentOpensItsTabsAndAnEmptySlotClearsThem()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno", "Ana");
				OpenDays(w, Day1);
				ClickSlot(w, a.StartDate);
				Assert.NotNull(Tabs(w).TabPages["Cita"]);
				Assert.NotNull(Tabs(w).TabPages["Paciente"]);
				Assert.Equal("uno", w.Field<Control>("textEditAppointment").Text);
				Assert.Equal("Ana", w.Field<Control>("textBoxName").Text);
				// Clicking the empty 10:00 slot is expected to close both tabs and clear the
				// editor.
				ClickSlot(w, Day1.AddHours(10));
				Assert.Null(Tabs(w).TabPages["Cita"]);
				Assert.Null(Tabs(w).TabPages["Paciente"]);
				Assert.Equal("", w.Field<Control>("textEditAppointment").Text);
			}
		}

		[Fact]
		public void SavedAppointmentsAreShownAfterARestart()
		{
			string folder = NeedleWindow.NewFolder();
			using (NeedleWindow w = new NeedleWindow(folder))
			{
				Store(w, Day1.AddHours(8), "uno", "Ana");
				SelectDays(w, Day1, Day2);
				// Right-clicking a selected day opens the image popup. Picking image 1 marks the
				// selected days, and Guardar calendario saves those marks.
				ClickDay(w, Day2, MouseButtons.Right);
				w.Field<ImageListPopup>("imageListPopupAppointments").Pick(1);
				w.Click("Consulta", "Guardar calendario");
				w.Click("Consulta", "Diario de citas");
				ClickSlot(w, Day2.AddHours(10));
				Type(w, "Ana");
				w.Click("Citas", "Guardar citas");
			}
			using (NeedleWindow w = new NeedleWindow(folder))
			{
				OpenDays(w, Day1, Day2);
				IAppointment made = At(w, Day2.AddHours(10));
				Assert.Equal("Cita, [Ana].", made.String);
				// The end is half an hour after the typed 10:00 start, the length of a new slot
				// appointment.
				Assert.Equal(Day2.AddHours(10.5), made.EndDate);
				Assert.Equal("Ana", made.Patient.Name);
				IAppointment marked = Assert.Single(Month(w).GetAppointmentInfo(Day2));
				Assert.Equal("Cita para el " + Day2.ToLongDateString(), marked.String);
				Assert.Contains(marked, w.Form.Appointments);
			}
		}

		[Fact]
		public void RightClickOnADayAndAnImageMakesAnAppointmentForEachSelectedDay()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				SelectDays(w, Day1, Day2);
				ClickDay(w, Day2, MouseButtons.Right);
				ImageListPopup popup = w.Field<ImageListPopup>("imageListPopupAppointments");
				Assert.True(popup.Visible);
				// Image 3 is picked, and each selected day must get its own appointment with
				// ImageID 3.
				popup.Pick(3);
				foreach (DateTime d in new[] { Day1, Day2 })
				{
					IAppointment made = Assert.Single(Month(w).GetAppointmentInfo(d));
					Assert.Equal("Cita para el " + d.ToLongDateString(), made.String);
					Assert.Equal(3, made.ImageID);
				}
			}
		}

		[Fact]
		public void RightClickOnTheSelectedAppointmentAndAnImageGivesItTheImage()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Appointment a = Store(w, Day1.AddHours(9), "uno");
				OpenDays(w, Day1);
				ClickSlot(w, a.StartDate);
				Rectangle slot = Day(w).GetSlotRectangle(a.StartDate);
				// The cursor is moved over the slot first because the popup is expected to open at
				// the cursor's X.
				Cursor.Position = Day(w).PointToScreen(new Point(slot.X + slot.Width / 2, slot.Y + slot.Height / 2));
				ClickSlot(w, a.StartDate, MouseButtons.Right);
				ImageListPopup popup = w.Field<ImageListPopup>("imageListPopupAppointment");
				Assert.True(popup.Visible);
				Assert.Equal(Cursor.Position.X, popup.Left);
				popup.Pick(5);
				Assert.Equal(5, a.ImageID);
				Assert.NotNull(a.Image);
			}
		}

		[Fact]
		public void TheDatePickerMovesTheMonthCalendarAndTheDayView()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				DateTime date = new DateTime(2032, 7, 15);
				// Setting the picker alone, without any click, is expected to move both the month
				// page and the day view to the date.
				w.Field<DatePicker>("dateTimePickerCalendarDate").Value = date;
				NeedleWindow.Pump();
				Assert.Equal(7, Month(w).ActiveMonth.Month);
				Assert.Equal(2032, Month(w).ActiveMonth.Year);
				Assert.False(Day(w).GetSlotRectangle(date.AddHours(9)).IsEmpty);
			}
		}

		[Fact]
		public void TheDayViewDoesNotOpenWithNoDaySelected()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				Assert.False(w.Menu("Consulta", "Diario de citas").Enabled);
				Click(w.Field<PictureBox>("pictureBoxCalendar"), new Rectangle(0, 0, 10, 10));
				Assert.Null(Tabs(w).TabPages["Diario de citas"]);
				Assert.Empty(w.Messages);
			}
		}

		[Fact]
		public void ControlClickTogglesADayAndTheColumnsStopAtTheOptionsDays()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				// With eight days selected, the view is expected to show only Options.DaysToShow
				// columns, leaving last off screen.
				DateTime first = new DateTime(2031, 3, 3), last = first.AddDays(7);
				SelectDays(w, first, first.AddDays(1), first.AddDays(2), first.AddDays(3), first.AddDays(4), first.AddDays(5), first.AddDays(6), last);
				Assert.Equal(needle.Define.Options.DaysToShow, Day(w).DaysToShow);
				Assert.True(Day(w).GetSlotRectangle(last.AddHours(9)).IsEmpty);
				Assert.Equal("No hay citas señaladas.", w.Field<StatusBarPanel>("StatusBarNeedlePanel").Text);
				// Control+click on a day already selected removes it. Seven days remain, first
				// leaves the view, and last comes into it.
				ClickDay(w, first, MouseButtons.Left, true);
				Assert.Equal(7, Month(w).SelectedAppointments.Count);
				Assert.True(Day(w).GetSlotRectangle(first.AddHours(9)).IsEmpty);
				Assert.False(Day(w).GetSlotRectangle(last.AddHours(9)).IsEmpty);
				// A plain click starts a new one-day selection.
				ClickDay(w, last);
				Assert.Equal(1, Day(w).DaysToShow);
			}
		}

		[Fact]
		public void ANewAppointmentIsDroppedWithEscapeOrNoText()
		{
			using (NeedleWindow w = new NeedleWindow())
			{
				OpenDays(w, Day1);
				ClickSlot(w, Day1.AddHours(10));
				Type(w, "Ana", Keys.Escape);
				// Escape drops the typed text, and Enter after only a space must not make an
				// appointment either.
				Type(w, " ");
				Assert.Null(At(w, Day1.AddHours(10)));
				Assert.Empty(w.Form.Appointments);
			}
		}
	}
}
