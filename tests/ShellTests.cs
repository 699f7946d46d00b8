/*
 * Checks the main window's shell by clicking its menus and raising protected mouse handlers: the
 * options dialog, colour styles, the properties panel, full screen, menu-bar alignment, closing
 * and listing tabs, the about box, exit with saving of the layout, and status notifications.
 * Dialogs are answered by WhenShown through an Application.Idle handler registered before the
 * click that opens them. Tests that change the shared Define.Options reset it in finally, so later
 * tests start from the defaults.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using needle.Appointments;
using needle.UI;
using needle.UI.Controls;
using needle.UI.Controls.Day;
using needle.UI.Controls.Flat.Windows.Docking;
using needle.UI.Controls.Magic.Menu;
using MonthCalendar = needle.UI.Controls.Month.MonthCalendar;
using Xunit;
using TabControl = needle.UI.Controls.Flat.Windows.Forms.TabControl;

namespace needle.Tests
{
	/// <summary>Options, styles, docking, full screen, menu bar, tabs, about, exit and notifications.</summary>
	public class ShellTests
	{
		/// <summary>Runs the action on the dialog of type T once the program waits on it (ShowDialog).</summary>
		static void WhenShown<T>(Action<T> action) where T : Form
		{
			// Application.Idle fires whenever the modal loop of ShowDialog empties its queue, so
			// the handler keeps checking until the dialog is visible. It unhooks itself before
			// running the action, so the action runs only once.
			EventHandler idle = null;
			idle = delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				Application.Idle -= idle;
				action(form);
			};
			Application.Idle += idle;
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			// Finds the protected handler by name and invokes it, then Pump lets the handler's
			// follow-up work finish.
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			NeedleWindow.Pump();
		}

		static string[] Titles(TabControl tabs)
		{
			// Returns the titles in strip order, which the assertions compare exactly.
			return tabs.TabPages.Cast<needle.UI.Controls.Flat.Windows.Forms.TabPage>().Select(p => p.Title).ToArray();
		}

		[Fact]
		public void OpcionesOkAppliesTheOptionsToTheWindowAndCancelAppliesNothing()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				try
				{
					DayCalendar day = window.Field<DayCalendar>("dayCalendarAppointments");
					// "Dias" is capped by the days selected on the month calendar: one at start.
					Assert.Equal(1, day.DaysToShow);
					AppointmentsSelected selected = window.Field<MonthCalendar>("monthCalendarAppointment").SelectedAppointments;
					// Adding four later days makes five days selected, so a setting of 3 days is
					// no longer capped.
					for (int i = 1; i < 5; i++)
						selected.Add(new Appointment { Date = DateTime.Today.AddDays(i) });
					string[] labels = null;
					WhenShown<Settings>(dialog =>
					{
						PropertyGrid grid = dialog.Controls.OfType<PropertyGrid>().Single();
						// The selected grid item is walked up to its root to reach the "Needle"
						// category. That category's labels are the option names the user sees.
						GridItem root = grid.SelectedGridItem;
						while (root.Parent != null)
							root = root.Parent;
						labels = root.GridItems.Cast<GridItem>().First(c => c.Label == "Needle").GridItems.Cast<GridItem>().Select(i => i.Label).ToArray();
						Define edited = (Define)grid.SelectedObject;
						edited.Style = enumStyleLayout.Dark;
						edited.DaysToShow = 3;
						edited.StartHour = 9;
						edited.EndHour = 18;
						edited.HalfHourHeight = 30;
						edited.InplaceEditing = edited.AllowNew = edited.AllowScroll = false;
						// Setting DialogResult closes the modal dialog with OK, and the edited
						// values are then applied to the window.
						dialog.DialogResult = DialogResult.OK;
					});
					window.Click("Ayuda", "Opciones");
					Assert.Subset(labels.ToHashSet(), new[] { "Estilo", "Dias", "Hora de inicio", "Hora de cierre", "Altura", "Permitir editar", "Permitir nueva", "Permitir Scroll" }.ToHashSet());
					// Dark gives this back colour, and the day calendar takes every edited value.
					Assert.Equal(Color.FromArgb(88, 77, 69), window.Form.BackColor);
					Assert.Equal(new object[] { 3, 9, 18, 30, false, false, false },
						new object[] { day.DaysToShow, day.StartHour, day.EndHour, day.HalfHourHeight, day.AllowInplaceEditing, day.AllowNew, day.AllowScroll });

					// On Cancel, the edits to the dialog's object reach neither Define.Options,
					// nor the back colour, nor the day calendar.
					WhenShown<Settings>(dialog =>
					{
						Define edited = (Define)dialog.Controls.OfType<PropertyGrid>().Single().SelectedObject;
						edited.Style = enumStyleLayout.Navy;
						edited.StartHour = 6;
						dialog.DialogResult = DialogResult.Cancel;
					});
					window.Click("Ayuda", "Opciones");
					Assert.Equal(enumStyleLayout.Dark, Define.Options.Style);
					Assert.Equal(9, Define.Options.StartHour);
					Assert.Equal(Color.FromArgb(88, 77, 69), window.Form.BackColor);
					Assert.Equal(9, day.StartHour);
				}
				finally
				{
					// Options is shared by all tests, so it is reset even after a failed
					// assertion.
					Define.Options.Reset();
				}
			}
		}

		[Fact]
		public void EachOfTheElevenStylesGivesTheWindowColoursOfItsOwn()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				Color[] colours = Enum.GetNames(typeof(enumStyleLayout)).Select(name =>
				{
					window.Form.SetStyle(name);
					return window.Form.BackColor;
				}).ToArray();
				// Each of the 11 names in enumStyleLayout must give a different back colour.
				Assert.Equal(11, colours.Distinct().Count());
			}
		}

		[Fact]
		public void PropiedadesHidesAndShowsThePanelAndADoubleClickOnItsStripFloatsIt()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				Content properties = window.Field<Content>("ContentProperties");
				Assert.True(properties.Window.Visible);
				Assert.True(window.Menu("Consulta", "Propiedades").Checked);
				window.Click("Consulta", "Propiedades");
				Assert.False(properties.Window.Visible);
				Assert.False(window.Menu("Consulta", "Propiedades").Checked);
				window.Click("Consulta", "Propiedades");
				Assert.True(properties.Window.Visible);
				Assert.True(window.Menu("Consulta", "Propiedades").Checked);

				// A double-click on the panel's tab strip moves the panel into a separate visible
				// form that carries the panel's title.
				Raise(window.Field<Control>("tabPanelFieldsProperties"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
				Form floating = properties.Window.FindForm();
				Assert.NotSame(window.Form, floating);
				Assert.True(floating.Visible);
				Assert.Equal("Propiedades", floating.Text);
			}
		}

		[Fact]
		public void PantallaCompletaMaximisesAndHidesThePanelsThenRestoresBoth()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// Without a window manager X11 keeps the window as it is; Mono keeps the state the
				// program asked for here until WindowState is read back.
				FieldInfo asked = typeof(Form).GetField("window_state", BindingFlags.Instance | BindingFlags.NonPublic);
				Content properties = window.Field<Content>("ContentProperties");
				window.Click("Edición", "Pantalla completa");
				// The requested state is read from the private field, as the note above explains.
				Assert.Equal(FormWindowState.Maximized, asked.GetValue(window.Form));
				Assert.False(properties.Window.Visible);
				Assert.True(window.Menu("Edición", "Pantalla completa").Checked);
				window.Click("Edición", "Pantalla completa");
				Assert.Equal(FormWindowState.Normal, asked.GetValue(window.Form));
				Assert.True(properties.Window.Visible);
				Assert.False(window.Menu("Edición", "Pantalla completa").Checked);
			}
		}

		[Fact]
		public void AlinearMenuDocksTheMenuBarAtTheChosenSide()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				MenuControl bar = window.Field<MenuControl>("MenuControlNeedle");
				string[] sides = { "Izquierda", "Superior", "Derecha", "Inferior" };
				DockStyle[] docks = { DockStyle.Left, DockStyle.Top, DockStyle.Right, DockStyle.Bottom };
				// Each side in turn docks the bar there and leaves only that side's entry checked.
				for (int i = 0; i < sides.Length; i++)
				{
					window.Click("Edición", "Alinear menu", sides[i]);
					Assert.Equal(docks[i], bar.Dock);
					Assert.Equal(sides.Select(s => s == sides[i]), sides.Select(s => window.Menu("Edición", "Alinear menu", s).Checked));
				}
			}
		}

		[Fact]
		public void CerrarCloseButtonAndCerrarTodoCloseTabsButNeverTheCalendarAndContenidoSelectsOne()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				TabControl tabs = window.Field<TabControl>("tabControlNeedle");
				string calendar = "Calendario de la consulta";
				// With only the calendar tab open, both close entries are disabled.
				Assert.False(window.Menu("Consulta", "Cerrar").Enabled);
				Assert.False(window.Menu("Consulta", "Cerrar todo").Enabled);
				MonthCalendar month = window.Field<MonthCalendar>("monthCalendarAppointment");
				Rectangle today = month.GetDayRectangle(DateTime.Today);
				// Today is selected in the month calendar before the diary and a new appointment
				// are opened.
				Raise(month, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, today.X + 2, today.Y + 2, 0));
				window.Click("Citas", "Diario de citas");
				window.Click("Citas", "Nueva cita");
				// Cerrar closes the selected tab, which is the Cita tab opened last.
				window.Click("Consulta", "Cerrar");
				Assert.Equal(new[] { calendar, "Diario de citas" }, Titles(tabs));

				// Each opening of Edición lists the tabs once under "Contenido" and leaves six entries.
				MenuCommand edit = window.Menu("Edición");
				for (int opening = 0; opening < 2; opening++)
				{
					// Opening the menu adds two entries, the last being "Contenido", which lists
					// every tab title in order; closing the menu removes both. A second opening
					// gives the same result, so the entries don't pile up. Each pass clicks a tab
					// other than the selected one, so two switches between two tabs end back on
					// the starting tab, the calendar.
					edit.OnPopupStart();
					Assert.Equal(8, edit.MenuCommands.Count);
					Assert.Equal("Contenido", edit.MenuCommands[7].Text);
					MenuCommand[] listed = edit.MenuCommands[7].MenuCommands.Cast<MenuCommand>().ToArray();
					Assert.Equal(Titles(tabs), listed.Select(c => c.Text));
					edit.OnPopupEnd();
					Assert.Equal(6, edit.MenuCommands.Count);
					listed.First(c => c.Text != tabs.SelectedTab.Title).PerformClick();
				}
				Assert.Equal(calendar, tabs.SelectedTab.Title);

				// The close button of the tab strip closes the selected tab, but not the calendar.
				MouseEventArgs close = new MouseEventArgs(MouseButtons.Left, 1, tabs.Width - 12, 12, 0);
				// The calendar tab is selected, so the press closes nothing.
				Raise(tabs, "OnMouseDown", close);
				Assert.Equal(new[] { calendar, "Diario de citas" }, Titles(tabs));
				tabs.SelectedTab = tabs.TabPages["Diario de citas"];
				Raise(tabs, "OnMouseDown", close);
				Assert.Equal(new[] { calendar }, Titles(tabs));

				window.Click("Citas", "Búsqueda de citas");
				window.Click("Pacientes", "Búsqueda de pacientes");
				window.Click("Consulta", "Cerrar todo");
				Assert.Equal(new[] { calendar }, Titles(tabs));

				// Cerrar todo from the Cita tab lets go of the appointment too.
				window.Click("Citas", "Nueva cita");
				window.Click("Consulta", "Cerrar todo");
				// Closing the Cita tab this way also clears the window's current appointment.
				Assert.Null(window.Form.Appointment);
			}
		}

		[Fact]
		public void AboutShowsTheAboutBox()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string title = null;
				WhenShown<About>(about =>
				{
					title = about.Text;
					// Setting DialogResult closes the modal about box.
					about.DialogResult = DialogResult.OK;
				});
				window.Click("Ayuda", "About..");
				Assert.Equal("Acerca de needle", title);
			}
		}

		[Fact]
		public void SalirAsksAndOnYesSavesTheLayoutThatTheNextStartRestores()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The answer given to the confirmation. With No, the question is asked once and
				// the window stays open.
				window.Answer = DialogResult.No;
				window.Click("Consulta", "Salir");
				Assert.Equal(new[] { "Desea salir?" }, window.Messages);
				Assert.True(window.Form.Visible);

				// Hides the properties panel, so the layout saved on exit records it as hidden.
				window.Click("Consulta", "Propiedades");
				window.Answer = DialogResult.Yes;
				window.Click("Consulta", "Salir");
				Assert.True(window.Form.IsDisposed);
				// On exit, the layout is written to needle.exe.dock.config in the window's folder,
				// and its Content element records that the panel is hidden.
				XElement layout = XDocument.Load(Path.Combine(window.Folder, "needle.exe.dock.config")).Root;
				Assert.NotNull(layout.Element("needle"));
				Assert.Equal("False", (string)layout.Element("Content").Attribute("Visible"));

				// A window started on the same folder reads that layout back and keeps the panel
				// hidden.
				using (NeedleWindow next = new NeedleWindow(window.Folder))
				{
					Assert.False(next.Field<Content>("ContentProperties").Visible);
				}
			}
		}

		[Fact]
		public void HoveringAMenuShowsItsTextAndTheNotifierSendsStatusMessagesToTheTray()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				try
				{
					StatusBarPanel status = window.Field<StatusBarPanel>("StatusBarNeedlePanel");
					NotifyIconEx tray = window.Field<NotifyIconEx>("notifyIconEX");
					MenuControl bar = window.Field<MenuControl>("MenuControlNeedle");
					// x = 6 at mid-height lies over the first menu, Consulta. Its status text has
					// a leading space and a full stop at the end.
					Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 6, bar.Height / 2, 0));
					Assert.Equal(" Consulta.", status.Text);
					Raise(bar, "OnMouseLeave", EventArgs.Empty);
					Assert.Equal("", status.Text);

					// With the notifier on, the text goes to both the status bar and the tray
					// balloon. With it off, only the status bar changes and the balloon keeps the
					// earlier text.
					window.Form.NotifyText("needle", "Con aviso.");
					Assert.Equal("Con aviso.", status.Text);
					Assert.Equal("Con aviso.", tray.BalloonText);
					Define.Options.Notifier = false;
					window.Form.NotifyText("needle", "Sin aviso.");
					Assert.Equal("Sin aviso.", status.Text);
					Assert.Equal("Con aviso.", tray.BalloonText);
				}
				finally
				{
					Define.Options.Reset();
				}
			}
		}
	}
}
