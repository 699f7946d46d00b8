using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace needle.UI.Controls.XmlExplorer
{
	/// <summary>
	/// A window that opens XML files, one tab each, and shows each one as a tree of its
	/// elements, attributes and texts.
	/// </summary>
	public class TabbedXmlExplorerWindow : Form
	{
		/// <summary>
		/// When set, answers the messages instead of showing them (for tests).
		/// </summary>
		internal static Func<string, DialogResult> Answer;

		private readonly TabControl tabs = new TabControl();

		public TabbedXmlExplorerWindow()
		{
			Text = "Esquema";
			Size = new System.Drawing.Size(640, 480);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			tabs.Dock = DockStyle.Fill;
			var tools = new ToolStrip();
			tools.GripStyle = ToolStripGripStyle.Hidden;
			tools.Items.Add("Abrir...", null, delegate { OnOpen(); });
			tools.Items.Add("Cerrar", null, delegate
			{
				TabPage page = tabs.SelectedTab;
				if (page != null)
				{
					tabs.TabPages.Remove(page);
					page.Dispose();
				}
			});
			Controls.Add(tabs);
			Controls.Add(tools);
		}

		private void OnOpen()
		{
			using (var dialog = new OpenFileDialog())
			{
				dialog.Filter = "Documentos XML (*.xml;*.config)|*.xml;*.config|Todos los archivos (*.*)|*.*";
				dialog.Multiselect = true;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					foreach (string fileName in dialog.FileNames)
					{
						OpenFile(fileName);
					}
				}
			}
		}

		/// <summary>
		/// Opens the file in a new tab, or tells why it cannot be read as XML.
		/// </summary>
		internal void OpenFile(string path)
		{
			TreeNode root;
			try
			{
				var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
				var document = new XmlDocument { XmlResolver = null };
				using (FileStream stream = File.OpenRead(path))
				using (XmlReader reader = XmlReader.Create(stream, settings))
				{
					document.Load(reader);
				}
				root = CreateNode(document.DocumentElement);
			}
			catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException)
			{
				string message = "No se puede abrir " + path + " como documento XML.\n\n" + ex.Message;
				if (Answer != null)
				{
					Answer(message);
				}
				else
				{
					MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return;
			}
			var tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
			tree.Nodes.Add(root);
			root.Expand();
			var page = new TabPage(Path.GetFileName(path)) { ToolTipText = path };
			page.Controls.Add(tree);
			tabs.TabPages.Add(page);
			tabs.SelectedTab = page;
		}

		/// <summary>
		/// The node of an element: its attributes, then its child elements and texts.
		/// </summary>
		private static TreeNode CreateNode(XmlElement element)
		{
			var node = new TreeNode("<" + element.Name + ">");
			foreach (XmlAttribute attribute in element.Attributes)
			{
				node.Nodes.Add("@" + attribute.Name + " = " + attribute.Value);
			}
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child is XmlElement)
				{
					node.Nodes.Add(CreateNode((XmlElement)child));
				}
				else if (child is XmlCharacterData && !(child is XmlComment) && child.Value.Trim().Length > 0)
				{
					node.Nodes.Add(child.Value.Trim());
				}
			}
			return node;
		}
	}
}
