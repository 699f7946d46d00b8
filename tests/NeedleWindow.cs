using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using needle.UI;
using needle.UI.Controls.Magic.Menu;
using Xunit;
using FlatMessageBox = needle.UI.Controls.Flat.Windows.Forms.MessageBox;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace needle.Tests
{
	/// <summary>
	/// The real Needle form, started as the program starts it, then handed a calendar file of its
	/// own in a folder of its own (as a second start would hand it over). The test host's own
	/// first argument ("--port") is what the start opens first, so it lands in that folder too.
	/// </summary>
	public sealed class NeedleWindow : IDisposable
	{
		public readonly string Folder;
		public readonly Needle Form;
		/// <summary>The texts of the message boxes shown, answered with Answer.</summary>
		public readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();
		public DialogResult Answer = DialogResult.Yes;

		public NeedleWindow(string folder = null, string calendar = "needle.test.indb")
		{
			Folder = folder ?? NewFolder();
			Environment.CurrentDirectory = Folder;
			FlatMessageBox.Answer = text => { Messages.Add(text); return Answer; };
			Form = new Needle();
			Form.Show();
			Pump();
			Open(Path.Combine(Folder, calendar));
		}

		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "needle-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public string CalendarFile
		{
			get { return Field<object>("client").ToString(); }
		}

		public void Open(string file)
		{
			Form.NeedleOpen(new ReadOnlyCollection<string>(new[] { file }));
			Pump();
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
				Application.DoEvents();
		}

		public T Field<T>(string name)
		{
			return (T)typeof(Needle).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
		}

		public object Call(string name, params object[] args)
		{
			MethodInfo method = typeof(Needle).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(m => m.Name == name && m.GetParameters().Length == args.Length
					&& m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
			object result = method.Invoke(Form, args);
			Pump();
			return result;
		}

		/// <summary>The menu command under the given path of texts (without the &amp; marks).</summary>
		public MenuCommand Menu(params string[] path)
		{
			MenuCommandCollection commands = Field<MenuControl>("MenuControlNeedle").MenuCommands;
			MenuCommand found = null;
			foreach (string text in path)
			{
				found = commands.Cast<MenuCommand>().First(c => c.Text.Replace("&", "") == text);
				foreach (MenuCommand sibling in commands)
					sibling.OnUpdate();
				commands = found.MenuCommands;
			}
			return found;
		}

		/// <summary>Opens the menus of the path as a user would, and clicks its last entry.</summary>
		public void Click(params string[] path)
		{
			MenuCommand command = Menu(path);
			Assert.True(command.Enabled, string.Join(" › ", path) + " is disabled");
			command.PerformClick();
			Pump();
		}

		/// <summary>Clicks a day of the month calendar with the left button.</summary>
		public void ClickDay(DateTime day)
		{
			needle.UI.Controls.Month.MonthCalendar month = Field<needle.UI.Controls.Month.MonthCalendar>("monthCalendarAppointment");
			System.Drawing.Rectangle r = month.GetDayRectangle(day);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(month, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + 2, 0) });
			Pump();
		}

		/// <summary>
		/// Runs open (a click that shows a modal window), does action on that window as it shows,
		/// then closes it if it is still open; fails when no modal window opened.
		/// </summary>
		public static void Modal(Action open, Action<Form> action)
		{
			Exception error = null;
			bool seen = false;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
				if (form == null)
					return;
				timer.Stop();
				seen = true;
				try { action(form); }
				catch (Exception e) { error = e; }
				if (!form.IsDisposed && form.Visible)
					form.Close();
			};
			timer.Start();
			try { open(); }
			finally { timer.Dispose(); }
			if (error != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
			Assert.True(seen, "No window opened");
		}

		/// <summary>Answers an open or save file dialog (Mono's own) with the file name.</summary>
		public static void ChooseFile(Form dialog, string file)
		{
			Control box = dialog.Controls.Cast<Control>().First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList);
			box.Text = file;
			dialog.AcceptButton.PerformClick();
		}

		public void Dispose()
		{
			Form.Close();
			// Tab panels the program took off their closed tabs outlive the form: dispose them, or
			// they paint with its disposed image lists in the next window's message loop.
			foreach (FieldInfo field in typeof(Needle).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				(field.GetValue(Form) as Control)?.Dispose();
			Pump();
			FlatMessageBox.Answer = null;
		}
	}
}
