using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using needle.UI;

namespace needle
{
	/// <summary>
	/// Starts needle as a single-instance application: a second start hands its command line
	/// (the calendar file) to the running window.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The running window resolves a handed-over file from its own folder, so this start's
			// files go as full paths.
			new NeedleApplication().Run(Array.ConvertAll(args, arg => arg.Length == 0 ? arg : System.IO.Path.GetFullPath(arg)));
		}
	}

	class NeedleApplication : WindowsFormsApplicationBase
	{
		public NeedleApplication()
		{
			IsSingleInstance = true;
		}

		protected override void OnCreateMainForm()
		{
			Splash splash = new Splash();
			splash.Show();
			splash.Update();
			MainForm = new Needle(splash);
		}

		protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
		{
			((Needle)MainForm).NeedleOpen(eventArgs.CommandLine);
			base.OnStartupNextInstance(eventArgs);
		}
	}
}
