using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Docking
{
	/// <summary>
	/// Where a content is shown: docked at a side of the form or in its own floating window.
	/// </summary>
	public enum State
	{
		DockLeft,
		DockRight,
		DockTop,
		DockBottom,
		Floating
	}

	/// <summary>
	/// A control with a title that the docking manager shows in a docked or floating window.
	/// </summary>
	public class Content
	{
		private string title;
		private bool captionBar = true;
		private bool closeButton = true;

		internal Content(Control control, string title)
		{
			Control = control;
			this.title = title;
			ImageIndex = -1;
		}

		/// <summary>The window hosting the content.</summary>
		internal WindowContent Window { get; set; }

		public Control Control { get; private set; }

		public string Title
		{
			get { return title; }
			set { title = value; Refresh(); }
		}

		/// <summary>Whether the content is shown; follows ShowContent and HideContent.</summary>
		public bool Visible { get; internal set; }

		public ImageList ImageList { get; set; }

		public int ImageIndex { get; set; }

		/// <summary>Whether the window shows a caption bar with the title.</summary>
		public bool CaptionBar
		{
			get { return captionBar; }
			set { captionBar = value; Refresh(); }
		}

		/// <summary>Whether the caption bar has a button that hides the content.</summary>
		public bool CloseButton
		{
			get { return closeButton; }
			set { closeButton = value; Refresh(); }
		}

		private void Refresh()
		{
			if (Window != null)
				Window.UpdateCaption();
		}
	}

	/// <summary>
	/// The contents of a docking manager, found by title.
	/// </summary>
	public class ContentCollection : IEnumerable
	{
		private readonly List<Content> list = new List<Content>();
		private readonly DockingManager manager;

		internal ContentCollection(DockingManager manager)
		{
			this.manager = manager;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public Content this[int index]
		{
			get { return list[index]; }
		}

		/// <summary>The content with this title, or null.</summary>
		public Content this[string title]
		{
			get { return list.Find(delegate(Content c) { return c.Title == title; }); }
		}

		/// <summary>Creates a content for the control and adds it (it is shown by AddContentWithState).</summary>
		public Content Add(Control control, string title)
		{
			Content c = new Content(control, title);
			c.Window = new WindowContent(manager, c);
			list.Add(c);
			return c;
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
