/*
 * Drives the Avanzado menu of a test-hosted main window. Files are fed to the XML explorer and its
 * tabs are flattened into text for assertions, and a file that is not XML must produce a message
 * and no tab. The generate, appointment-search and patient-search commands are checked against the
 * stored data and the window's fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using needle.Appointments;
using needle.UI.Controls.XmlExplorer;
using Xunit;
using FlatTabPage = needle.UI.Controls.Flat.Windows.Forms.TabPage;

namespace needle.Tests
{
	/// <summary>The Avanzado menu and the XML explorer.</summary>
	public class AdvancedTests
	{
		/// <summary>Opens Avanzado › Esquema..., opens the files in it and gives its tabs' titles and trees.</summary>
		static string[] Explore(NeedleWindow window, params string[] files)
		{
			string[] shown = null;
			// The second delegate receives the form the menu click opens. The files are opened and
			// the tabs read inside it, and the result escapes through the captured shown variable.
			NeedleWindow.Modal(() => window.Click("Avanzado", "Esquema..."), form =>
			{
				foreach (string file in files)
					((TabbedXmlExplorerWindow)form).OpenFile(file);
				shown = form.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>()
					.Select(page => page.Text + " " + Tree(((TreeView)page.Controls[0]).Nodes[0])).ToArray();
			});
			return shown;
		}

		static string Tree(TreeNode node)
		{
			// Renders a node recursively as Text(child child ...), and a leaf as just its text.
			// For example, a root A with leaves B and C becomes A(B C).
			return node.Nodes.Count == 0 ? node.Text : node.Text + "(" + string.Join(" ", node.Nodes.Cast<TreeNode>().Select(Tree)) + ")";
		}

		[Fact]
		public void SchemaShowsEachXmlFileAsATreeInItsOwnTab()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string dock = Path.Combine(window.Folder, "needle.exe.dock.config"), exported = Path.Combine(window.Folder, "citas.xml");
				// One appointment with the text a1 is stored first, so the exported file contains
				// an Appointment element holding it.
				window.Call("NeedleAppointmentUpdate", new Appointment(DateTime.Today, 3, "a1", DateTime.Today, DateTime.Today, 0m, mcDayInfoRecurrence.ByDay));
				window.Call("NeedleAppointmentsExportToXml", exported);
				string[] tabs = Explore(window, dock, exported);
				Assert.Equal(2, tabs.Length);
				Assert.StartsWith("needle.exe.dock.config <DockingConfig>(<Content>(@Title = Propiedades @State = DockRight", tabs[0]);
				Assert.StartsWith("citas.xml <ArrayOfAppointment>(", tabs[1]);
				Assert.Contains("<Appointment>(<ID>", tabs[1]);
				Assert.Contains("<String>(a1)", tabs[1]);
			}
		}

		[Fact]
		public void AFileThatIsNotXmlShowsAMessageAndNoTab()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				string messages = "", notes = Path.Combine(window.Folder, "notas.txt");
				File.WriteAllText(notes, "no es XML");
				// Answer is a static hook that receives each message text. Here it records the
				// texts and answers OK. The finally block sets it back to null because a static
				// hook would otherwise outlive this test.
				TabbedXmlExplorerWindow.Answer = text => { messages += text; return DialogResult.OK; };
				try
				{
					Assert.Empty(Explore(window, notes));
					Assert.Contains("No se puede abrir " + notes + " como documento XML.", messages);
				}
				finally
				{
					TabbedXmlExplorerWindow.Answer = null;
				}
			}
		}

		[Fact]
		public void GenerateAppointmentsStoresGeneratedAppointmentsWithPatientsOnTheSelectedDays()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				window.ClickDay(DateTime.Today);
				window.Click("Avanzado", "Generar citas...");
				var stored = (System.Collections.Generic.IList<IAppointment>)window.Call("QueryAppointmentsDatabase");
				// Only today is selected, yet Options.DaysToShow appointments are expected. Each
				// must be dated today, carry a patient and no longer be new.
				Assert.Equal(needle.Define.Options.DaysToShow, stored.Count);
				Assert.All(stored, a => Assert.True(a.Date == DateTime.Today && a.Patient != null && !a.IsNew));
			}
		}

		[Fact]
		public void AppointmentsAndPatientsPrepareTheSearchPages()
		{
			using (NeedleWindow window = new NeedleWindow())
			{
				// Both search pages are expected not to exist until their Avanzado commands run.
				Assert.Null(window.Field<FlatTabPage>("tabPageAppointmentsQuery"));
				Assert.Null(window.Field<FlatTabPage>("tabPagePatientsQuery"));
				window.Click("Avanzado", "Citas...");
				window.Click("Avanzado", "Pacientes...");
				Assert.Equal("Búsqueda de citas", window.Field<FlatTabPage>("tabPageAppointmentsQuery").Title);
				Assert.Equal("Búsqueda de pacientes", window.Field<FlatTabPage>("tabPagePatientsQuery").Title);
			}
		}
	}
}
