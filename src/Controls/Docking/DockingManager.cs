using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using StyleGuide = needle.UI.Controls.Flat.Windows.Forms.StyleGuide;

namespace needle.UI.Controls.Flat.Windows.Docking
{
	/// <summary>
	/// Shows contents in windows docked at the sides of a form, between its outer control (the
	/// status bar) and its inner control (which fills the rest), or floating in their own forms.
	/// </summary>
	public class DockingManager
	{
		public delegate void ContentEventHandler(object sender, EventArgs e);
		public delegate void ContentHidingEventHandler(object sender, CancelEventArgs e);
		public delegate void TabControlCreatedEventHandler(object sender, EventArgs e);
		public delegate void SaveCustomConfigEventHandler(object sender, XmlTextWriterEventArgs e);
		public delegate void LoadCustomConfigEventHandler(object sender, XmlTextReaderEventArgs e);

		/// <summary>Gives the program the writer of the layout file to add its own element.</summary>
		public class XmlTextWriterEventArgs : EventArgs
		{
			public XmlTextWriterEventArgs(XmlTextWriter xmlOut)
			{
				XmlOut = xmlOut;
			}

			public XmlTextWriter XmlOut { get; private set; }
		}

		/// <summary>Gives the program the reader of the layout file, on the program's own element.</summary>
		public class XmlTextReaderEventArgs : EventArgs
		{
			public XmlTextReaderEventArgs(XmlTextReader xmlIn)
			{
				XmlIn = xmlIn;
			}

			public XmlTextReader XmlIn { get; private set; }
		}

		private const string RootElement = "DockingConfig";
		private const string ContentElement = "Content";

		private readonly ContainerControl container;
		private readonly ContentCollection contents;
		private Control innerControl;
		private Control outerControl;
		private Font captionFont = Control.DefaultFont;
		private int resizeBarVector = 4;
		private bool ordering;

		public DockingManager(ContainerControl container, StyleGuide style)
		{
			this.container = container;
			Style = style;
			contents = new ContentCollection(this);
			TabControlFont = Control.DefaultFont;
			container.ControlAdded += delegate { Reorder(); };
			container.VisibleChanged += delegate { ShowFloatForms(); };
		}

		/// <summary>Raised with the content as sender after it is shown.</summary>
		public event ContentEventHandler ContentShown;

		/// <summary>Raised with the content as sender before it is hidden; cancel to keep it.</summary>
		public event ContentHidingEventHandler ContentHiding;

#pragma warning disable 67
		/// <summary>Contents are never grouped in tab controls here, so this is never raised.</summary>
		public event TabControlCreatedEventHandler TabControlCreated;
#pragma warning restore 67

		/// <summary>Raised while the layout file is written, before its root element is closed.</summary>
		public event SaveCustomConfigEventHandler SaveCustomConfig;

		/// <summary>Raised while the layout file is read, on the first element after the contents.</summary>
		public event LoadCustomConfigEventHandler LoadCustomConfig;

		public ContentCollection Contents
		{
			get { return contents; }
		}

		internal StyleGuide Style { get; private set; }

		/// <summary>The width of the splitters next to docked windows.</summary>
		public int ResizeBarVector
		{
			get { return resizeBarVector; }
			set
			{
				resizeBarVector = value;
				foreach (Content c in contents)
				{
					if (c.Window.Splitter != null)
						SizeSplitter(c.Window);
				}
			}
		}

		public Font CaptionFont
		{
			get { return captionFont; }
			set
			{
				captionFont = value ?? Control.DefaultFont;
				foreach (Content c in contents)
					c.Window.UpdateCaption();
			}
		}

		/// <summary>The font for tabbed contents (only kept).</summary>
		public Font TabControlFont { get; set; }

		/// <summary>The control filling the space left by the docked windows.</summary>
		public Control InnerControl
		{
			get { return innerControl; }
			set { innerControl = value; Reorder(); }
		}

		/// <summary>The control kept outside the docked windows (the status bar).</summary>
		public Control OuterControl
		{
			get { return outerControl; }
			set { outerControl = value; Reorder(); }
		}

		private Form OwnerForm
		{
			get { return container as Form ?? container.FindForm(); }
		}

		internal Color StyleColor(Func<StyleGuide, Color> get, Color fallback)
		{
			Color c = Style == null ? Color.Empty : get(Style);
			return c.IsEmpty ? fallback : c;
		}

		/// <summary>Docks or floats the content (moving it if it is already placed) and shows it.</summary>
		public WindowContent AddContentWithState(Content c, State newState)
		{
			Move(c.Window, newState);
			ShowContent(c);
			return c.Window;
		}

		public void ShowContent(Content c)
		{
			if (c.Visible)
				return;
			c.Visible = true;
			if (c.Window.Parent == null)
				Move(c.Window, c.Window.State);
			ApplyVisible(c.Window);
			if (ContentShown != null)
				ContentShown(c, EventArgs.Empty);
		}

		public void HideContent(Content c)
		{
			if (!c.Visible)
				return;
			CancelEventArgs e = new CancelEventArgs();
			if (ContentHiding != null)
				ContentHiding(c, e);
			if (e.Cancel)
				return;
			c.Visible = false;
			ApplyVisible(c.Window);
		}

		public void HideAllContents()
		{
			foreach (Content c in contents)
				HideContent(c);
		}

		/// <summary>
		/// Writes each content's title, state, visibility and size, then the program's element.
		/// </summary>
		public void SaveConfigToFile(string filename)
		{
			XmlTextWriter xml = new XmlTextWriter(filename, Encoding.UTF8);
			try
			{
				xml.Formatting = Formatting.Indented;
				xml.WriteStartDocument();
				xml.WriteStartElement(RootElement);
				foreach (Content c in contents)
				{
					WindowContent w = c.Window;
					w.CaptureSize();
					Size size = w.State == State.Floating ? w.FloatSize : w.DockSize;
					xml.WriteStartElement(ContentElement);
					xml.WriteAttributeString("Title", c.Title);
					xml.WriteAttributeString("State", w.State.ToString());
					xml.WriteAttributeString("Visible", c.Visible.ToString());
					xml.WriteAttributeString("Width", size.Width.ToString(CultureInfo.InvariantCulture));
					xml.WriteAttributeString("Height", size.Height.ToString(CultureInfo.InvariantCulture));
					xml.WriteEndElement();
				}
				if (SaveCustomConfig != null)
					SaveCustomConfig(this, new XmlTextWriterEventArgs(xml));
				xml.WriteEndElement();
				xml.WriteEndDocument();
			}
			finally
			{
				xml.Close();
			}
		}

		/// <summary>
		/// Reads a layout written by SaveConfigToFile and applies it to the contents it names;
		/// LoadCustomConfig gets the reader on the element that follows them.
		/// </summary>
		public void LoadConfigFromFile(string filename)
		{
			XmlTextReader xml = new XmlTextReader(filename);
			try
			{
				xml.WhitespaceHandling = WhitespaceHandling.None;
				if (xml.MoveToContent() != XmlNodeType.Element || xml.Name != RootElement)
					throw new XmlException("Not a docking layout: " + filename);
				xml.Read();
				while (xml.NodeType == XmlNodeType.Element && xml.Name == ContentElement)
				{
					Content c = contents[xml.GetAttribute("Title")];
					if (c != null)
					{
						Size size = new Size(int.Parse(xml.GetAttribute("Width"), CultureInfo.InvariantCulture),
							int.Parse(xml.GetAttribute("Height"), CultureInfo.InvariantCulture));
						Apply(c, (State)Enum.Parse(typeof(State), xml.GetAttribute("State")),
							bool.Parse(xml.GetAttribute("Visible")), size);
					}
					xml.Skip();
				}
				if (xml.NodeType == XmlNodeType.Element && LoadCustomConfig != null)
					LoadCustomConfig(this, new XmlTextReaderEventArgs(xml));
			}
			finally
			{
				xml.Close();
			}
		}

		private void Apply(Content c, State state, bool visible, Size size)
		{
			WindowContent w = c.Window;
			if (!visible)
				HideContent(c);
			Move(w, state);
			if (state == State.Floating)
				w.FloatSize = size;
			else
				w.DockSize = size;
			w.ApplySize();
			if (visible)
				ShowContent(c);
		}

		/// <summary>Puts the window in the given state, taking it out of its current place first.</summary>
		private void Move(WindowContent w, State state)
		{
			if (w.Parent != null && w.State == state)
				return;
			if (w.Parent != null)
			{
				w.CaptureSize();
				w.Parent.Controls.Remove(w);
			}
			if (w.Splitter != null)
			{
				container.Controls.Remove(w.Splitter);
				w.Splitter.Dispose();
				w.Splitter = null;
			}
			if (w.FloatForm != null && state != State.Floating)
				w.FloatForm.Hide();
			w.State = state;
			if (state == State.Floating)
			{
				if (w.FloatForm == null)
					w.FloatForm = CreateFloatForm(w);
				w.Dock = DockStyle.Fill;
				w.FloatForm.Size = w.FloatSize;
				w.FloatForm.Controls.Add(w);
			}
			else
			{
				w.LastDock = state;
				DockStyle dock = state == State.DockLeft ? DockStyle.Left : state == State.DockTop ? DockStyle.Top
					: state == State.DockBottom ? DockStyle.Bottom : DockStyle.Right;
				w.Dock = dock;
				w.ApplySize();
				w.Splitter = new Splitter();
				w.Splitter.Dock = dock;
				SizeSplitter(w);
				container.Controls.Add(w);
				container.Controls.Add(w.Splitter);
				Reorder();
			}
			w.ApplyColors();
			ApplyVisible(w);
		}

		private void SizeSplitter(WindowContent w)
		{
			if (w.Horizontal)
				w.Splitter.Height = resizeBarVector;
			else
				w.Splitter.Width = resizeBarVector;
		}

		private Form CreateFloatForm(WindowContent w)
		{
			Form f = new Form();
			f.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			f.ShowInTaskbar = false;
			f.StartPosition = FormStartPosition.Manual;
			f.Text = w.Content.Title;
			f.Owner = OwnerForm;
			Rectangle area = f.Owner != null ? f.Owner.Bounds : Screen.PrimaryScreen.WorkingArea;
			f.Location = new Point(area.Left + (area.Width - w.FloatSize.Width) / 2, area.Top + (area.Height - w.FloatSize.Height) / 2);
			// Closing the floating window hides the content (the window is kept for later).
			f.FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					HideContent(w.Content);
				}
			};
			return f;
		}

		/// <summary>Shows or hides the docked panel and its splitter, or the floating form.</summary>
		private void ApplyVisible(WindowContent w)
		{
			bool visible = w.Content.Visible;
			if (w.State == State.Floating)
			{
				w.Visible = true;
				if (!visible)
					w.FloatForm.Hide();
				else if (container.Visible)
					w.FloatForm.Show();
			}
			else if (w.Parent != null)
			{
				w.Visible = visible;
				w.Splitter.Visible = visible;
			}
		}

		private void ShowFloatForms()
		{
			if (!container.Visible)
				return;
			foreach (Content c in contents)
			{
				if (c.Visible && c.Window.State == State.Floating && c.Window.FloatForm != null)
					c.Window.FloatForm.Show();
			}
		}

		/// <summary>
		/// Orders the container's children for docking: the inner control first (laid out last,
		/// it fills what is left), then each docked window with its splitter, and the outer
		/// control last (laid out first, at the very edge).
		/// </summary>
		private void Reorder()
		{
			if (ordering)
				return;
			ordering = true;
			try
			{
				Control.ControlCollection controls = container.Controls;
				foreach (Content c in contents)
				{
					WindowContent w = c.Window;
					if (w.Parent == container && controls.Contains(w.Splitter))
					{
						controls.SetChildIndex(w, 0);
						controls.SetChildIndex(w.Splitter, 0);
					}
				}
				if (innerControl != null && controls.Contains(innerControl))
					controls.SetChildIndex(innerControl, 0);
				if (outerControl != null && controls.Contains(outerControl))
					controls.SetChildIndex(outerControl, controls.Count - 1);
			}
			finally
			{
				ordering = false;
			}
		}
	}
}
