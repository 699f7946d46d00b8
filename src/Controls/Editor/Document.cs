using System;

namespace needle.UI.Controls.Editor.Document
{
	/// <summary>
	/// How the editor indents a new line.
	/// </summary>
	public enum IndentStyle
	{
		None,
		Auto,
		Smart
	}

	/// <summary>
	/// How the editor marks the line holding the caret.
	/// </summary>
	public enum LineViewerStyle
	{
		None,
		FullRow
	}

	/// <summary>
	/// The document an editor shows; DocumentChanged is raised whenever its text changes.
	/// </summary>
	public interface IDocument
	{
		event DocumentEventHandler DocumentChanged;
	}

	/// <summary>
	/// Data of a document change: the document that changed.
	/// </summary>
	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(IDocument document)
		{
			Document = document;
		}

		public IDocument Document { get; private set; }
	}

	/// <summary>
	/// Handles a change of a document.
	/// </summary>
	public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
}
