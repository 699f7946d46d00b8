using System;
using System.ComponentModel;
using System.Windows.Forms;
using needle.UI.Controls.Editor.Document;

namespace needle.UI.Controls.Editor
{
	/// <summary>
	/// A multi-line text editor: a user control around a scrolling text box. Text forwards to
	/// the box both ways, and Document raises DocumentChanged whenever the text changes.
	/// </summary>
	public class TextEditorControl : UserControl
	{
		private readonly System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
		private readonly TextDocument document = new TextDocument();

		public TextEditorControl()
		{
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.AcceptsTab = true;
			box.WordWrap = true;
			box.ScrollBars = ScrollBars.Vertical;
			box.Dock = DockStyle.Fill;
			box.BorderStyle = BorderStyle.Fixed3D;
			box.TextChanged += delegate
			{
				OnTextChanged(EventArgs.Empty);
				document.RaiseChanged();
			};
			Controls.Add(box);
		}

		/// <summary>The document shown.</summary>
		public IDocument Document
		{
			get { return document; }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return box.Text; }
			set { box.Text = value; }
		}

		/// <summary>The border of the text area.</summary>
		public new BorderStyle BorderStyle
		{
			get { return box.BorderStyle; }
			set { box.BorderStyle = value; }
		}

		public IndentStyle IndentStyle { get; set; }
		public LineViewerStyle LineViewerStyle { get; set; }
		public bool UseAntiAliasFont { get; set; }
		public bool ShowHRuler { get; set; }
		public bool IsIconBarVisible { get; set; }

		/// <summary>The editor's document, raising DocumentChanged for the box.</summary>
		private class TextDocument : IDocument
		{
			public event DocumentEventHandler DocumentChanged;

			public void RaiseChanged()
			{
				if (DocumentChanged != null)
				{
					DocumentChanged(this, new DocumentEventArgs(this));
				}
			}
		}
	}
}
