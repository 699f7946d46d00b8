/*
 * Tests login, account management, calendar encryption and appointment generation through the main
 * window and the shared SecurityManager.Default. Each test points the manager at a new accounts
 * file holding one account. Dialogs that menu clicks show modally are answered by WhenShown, which
 * must be armed before the click because the click returns only once the dialog has closed.
 * Dispose turns the process-wide Secure option and the db4o encryption setting off again, so they
 * don't carry over into later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Db4objects.Db4o;
using needle.Appointments;
using needle.Services.CG.Security;
using needle.UI;
using needle.UI.Security;
using Xunit;

namespace needle.Tests
{
	/// <summary>
	/// Login, accounts, encrypted calendars and the generator. Each test has its own accounts
	/// file holding "ana" / "s3creta"; Seguridad is process-wide, so Dispose turns it off again.
	/// </summary>
	public sealed class SecurityTests : IDisposable
	{
		/// <summary>
		/// The exact text of the message shown after a failed login.
		/// </summary>
		const string Wrong = "Autentificación de credenciales erroneo !.";
		/// <summary>
		/// A new folder for each test instance, so every test gets its own accounts file.
		/// </summary>
		readonly string accounts = Path.Combine(NeedleWindow.NewFolder(), "needle.users");

		public SecurityTests()
		{
			SecurityManager.Default.FileName = accounts;
			// The constructor asserts that adding "ana" succeeds, so every test starts from a file
			// holding exactly that account.
			Assert.True(SecurityManager.Default.AddUser("ana", "s3creta"));
		}

		public void Dispose()
		{
			Define.Options.Secure = false;
			// Encryption is switched off in the global db4o configuration, so files that later
			// tests open are written unencrypted.
			Db4oFactory.Configure().Encrypt(false);
		}

		// Answers the first modal dialog of type T that shows: answer fills it and closes it.
		static void WhenShown<T>(Action<T> answer) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing inside ShowDialog's
			// modal loop. Every 50 ms it looks for a visible form of type T.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				// The timer is disposed before answering. Otherwise a tick during the answer,
				// whose button clicks can run further message loops, could answer the dialog a
				// second time.
				timer.Dispose();
				answer(form);
			};
			timer.Start();
		}

		// Ayuda › Opciones, "Seguridad" on, OK; the login asked for then is answered with the user
		// and password typed (Cancel for a null user). True when the login was asked for.
		static bool TurnOnSeguridad(NeedleWindow window, string user, string password)
		{
			bool asked = false;
			// Both watchers are armed before the menu click. The settings answer ticks Secure on
			// the dialog's own object and presses OK. The login that follows is caught by the
			// second watcher, which presses Cancel for a null user and OK otherwise.
			WhenShown<Settings>(s =>
			{
				((Define)s.Controls.OfType<PropertyGrid>().First().SelectedObject).Secure = true;
				s.AcceptButton.PerformClick();
			});
			WhenShown<Login>(l =>
			{
				asked = true;
				l.UserName = user ?? "";
				l.Password = password ?? "";
				(user == null ? l.CancelButton : l.AcceptButton).PerformClick();
			});
			window.Click("Ayuda", "Opciones");
			// asked is set only inside the login answer, so false means no login dialog appeared
			// during the options click.
			return asked;
		}

		static void Store(NeedleWindow window, string text)
		{
			// Calls the window's update method by name with a one-hour appointment starting today
			// at 9:00.
			window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today, 0, text, DateTime.Today.AddHours(9), DateTime.Today.AddHours(10), 40, mcDayInfoRecurrence.Once));
		}

		static bool Readable(string file, string text)
		{
			// The raw bytes are decoded as UTF-8, so a match means the text is stored unencrypted
			// and an encrypted file gives false.
			return Encoding.UTF8.GetString(File.ReadAllBytes(file)).Contains(text);
		}

		[Theory]
		[InlineData("ana", "mala")]
		[InlineData("", "s3creta")]
		[InlineData(null, null)]
		public void AWrongPasswordAnEmptyUserOrCancelClosesTheWindow(string user, string password)
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The start's calendar, which the options open again only after a login.
				string start = Path.Combine(window.Folder, Environment.GetCommandLineArgs()[1]);
				File.Delete(start);
				Assert.True(TurnOnSeguridad(window, user, password));
				Assert.True(window.Form.IsDisposed);
				// Cancel shows no message, so only the two cases with a typed user expect Wrong.
				if (user != null)
					Assert.Equal(new[] { Wrong }, window.Messages);
				Assert.False(File.Exists(start));
			}
		}

		[Fact]
		public void CancellingTheLoginAtTheStartClosesTheWindowAndGoesNoFurther()
		{
			// Secure is switched on before the form exists, so the login is asked for when Show
			// runs.
			Define.Options.Secure = true;
			List<string> messages = new List<string>();
			// The hook records each message text instead of showing a box. It is cleared in
			// finally, even when an assertion fails.
			needle.UI.Controls.Flat.Windows.Forms.MessageBox.Answer = text => { messages.Add(text); return DialogResult.OK; };
			WhenShown<Login>(l => l.CancelButton.PerformClick());
			Needle form = new Needle();
			try
			{
				form.Show();
				NeedleWindow.Pump();
				Assert.True(form.IsDisposed);
				Assert.Empty(messages);
			}
			finally
			{
				needle.UI.Controls.Flat.Windows.Forms.MessageBox.Answer = null;
			}
		}

		[Fact]
		public void AStoredAccountGoesOnAndEveryCalendarFromThenOnIsWrittenEncrypted()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The calendar open before Seguridad is switched on; it must stay readable in
				// plain form.
				string first = window.CalendarFile;
				Store(window, "Primera cita");
				Assert.True(TurnOnSeguridad(window, "ana", "s3creta"));
				Assert.False(window.Form.IsDisposed);
				Assert.Empty(window.Messages);
				Assert.True(Readable(first, "Primera cita"));

				// After the login the window has a calendar open again, so its path is read anew.
				string reopened = window.CalendarFile;
				Store(window, "Segunda cita");
				// Once reopened is closed by opening first, "Segunda cita" can't be read in plain
				// form there. After switching back, "Primera cita" is no longer plain in first
				// either, and the query still returns only the single appointment stored in
				// reopened.
				window.Open(first);
				Assert.False(Readable(reopened, "Segunda cita"));
				window.Open(reopened);
				Assert.False(Readable(first, "Primera cita"));
				IList<IAppointment> found = (IList<IAppointment>)window.Call("QueryAppointmentsDatabase");
				Assert.Equal("Segunda cita", found.Single().String);
			}
		}

		[Fact]
		public void SeguridadMenuAddsChangesAndRemovesAccounts()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The Seguridad entry stays disabled while Secure is off, so Secure is set
				// directly before the menu is used.
				Assert.False(window.Menu("Ayuda", "Seguridad").Enabled);
				Define.Options.Secure = true;
				List<string> said = new List<string>();
				WhenShown<Users>(u =>
				{
					// The boxes are taken in control order: the first is the user name, the second
					// the password. After each button press, the last label holds the status text
					// that is recorded.
					ListBox list = u.Controls.OfType<ListBox>().Single();
					TextBox[] boxes = u.Controls.OfType<TextBox>().ToArray();
					Action<string> press = text =>
					{
						u.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
						said.Add(u.Controls.OfType<Label>().Last().Text);
					};
					boxes[0].Text = "luis";
					boxes[1].Text = "primera";
					press("Añadir");
					boxes[1].Text = "segunda";
					press("Cambiar contraseña");
					// The list holds user names, so selecting "ana" picks the account added by the
					// constructor.
					list.SelectedItem = "ana";
					press("Eliminar");
					u.CancelButton.PerformClick();
				});
				window.Click("Ayuda", "Seguridad");

				Assert.Equal(new[] { "Cuenta añadida.", "Contraseña cambiada.", "Cuenta eliminada." }, said);
				Assert.Equal(new[] { "luis" }, SecurityManager.Default.UserNames);
				Assert.True(SecurityManager.Default.Login("luis", "segunda"));
				Assert.False(SecurityManager.Default.Login("luis", "primera"));
				Assert.False(SecurityManager.Default.Login("ana", "s3creta"));
				// The accounts file never contains the current password as plain text.
				Assert.DoesNotContain("segunda", File.ReadAllText(accounts));
			}
		}

		[Fact]
		public void GenerarStoresOneAppointmentWithItsOwnPatientPerSelectedDayAndDia()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// The Generar... entry stays disabled while Secure is off.
				Assert.False(window.Menu("Ayuda", "Generar...").Enabled);
				Define.Options.Secure = true;
				Control month = window.Field<Control>("monthCalendarAppointment");
				// Pressing inside today's cell selects today in the month calendar before
				// generating.
				System.Drawing.Rectangle day = ((needle.UI.Controls.Month.MonthCalendar)month).GetDayRectangle(DateTime.Today);
				typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(month, new object[] { new MouseEventArgs(MouseButtons.Left, 1, day.X + 2, day.Y + 2, 0) });
				window.Click("Ayuda", "Generar...");

				window.Click("Citas", "Búsqueda de citas");
				// The search handlers are called directly with a null sender. With the search
				// boxes left empty, the lists read back hold everything stored.
				window.Call("OnRibbonMenuButtonAppointmentSearch_Click", null, EventArgs.Empty);
				List<IAppointment> found = window.Field<IEnumerable<IAppointment>>("bindingListAppointments").ToList();
				window.Click("Pacientes", "Búsqueda de pacientes");
				window.Call("OnRibbonMenuButtonPatientSearch_Click", null, EventArgs.Empty);
				List<IPatient> patients = window.Field<IEnumerable<IPatient>>("bindingListPatients").ToList();

				// The generator makes one appointment per day shown, all dated today, each with a
				// patient code of its own. The patient search finds exactly those codes.
				Assert.Equal(Define.Options.DaysToShow, found.Count);
				Assert.All(found, a => Assert.Equal(DateTime.Today, a.StartDate.Date));
				Assert.Equal(found.Count, found.Select(a => a.Patient.CODE).Distinct().Count());
				Assert.Equal(found.Select(a => a.Patient.CODE).OrderBy(c => c), patients.Select(p => p.CODE).OrderBy(c => c));
			}
		}

		[Fact]
		public void TheAccountsRefuseWhatIsNotAStoredAccountWithItsPassword()
		{
			SecurityManager accounts = SecurityManager.Default;
			// User names match without regard to case, while passwords keep case. An unknown user,
			// empty credentials and a null password are all refused.
			Assert.True(accounts.Login("ANA", "s3creta"));
			Assert.False(accounts.Login("ana", "S3creta"));
			Assert.False(accounts.Login("pedro", "s3creta"));
			Assert.False(accounts.Login("", ""));
			Assert.False(accounts.Login("ana", null));

			// "Ana" is refused as a duplicate of "ana" regardless of case, and so are a name with
			// a leading space and an empty password. Changing or removing an unknown user, or
			// changing to an empty password, returns false.
			Assert.False(accounts.AddUser("Ana", "otra"));
			Assert.False(accounts.AddUser(" luis", "otra"));
			Assert.False(accounts.AddUser("luis", ""));
			Assert.False(accounts.ChangePassword("pedro", "otra"));
			Assert.False(accounts.ChangePassword("ana", ""));
			Assert.False(accounts.RemoveUser("pedro"));
			// After all these refusals, the original account still logs in.
			Assert.True(accounts.Login("ana", "s3creta"));

			// A truncated accounts file makes Login return false; an exception would fail the test
			// instead.
			File.WriteAllText(this.accounts, "<users><user name=");
			Assert.False(accounts.Login("ana", "s3creta"));
		}
	}
}
