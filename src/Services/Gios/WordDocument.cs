using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace needle.Services.Gios.Word
{
	/// <summary>
	/// Paper size of a WordDocument.
	/// </summary>
	public enum WordDocumentFormat
	{
		A4,
		Letter
	}

	/// <summary>
	/// Horizontal alignment of the paragraphs that follow.
	/// </summary>
	public enum WordTextAlign
	{
		Left,
		Center,
		Right,
		Justified
	}

	/// <summary>
	/// Builds a document in Rich Text Format (which Word and LibreOffice open, also under a .doc
	/// name): paragraphs of text, tables, a page header and footer and page numbers.
	/// </summary>
	public class WordDocument
	{
		private readonly WordDocumentFormat format;
		private readonly List<string> fonts = new List<string>();
		private readonly List<Color> colors = new List<Color>();
		private readonly RtfText body;
		private RtfText header;
		private RtfText footer;
		private RtfText current;
		private int pageStart = -1;

		public WordDocument(WordDocumentFormat format)
		{
			this.format = format;
			body = new RtfText(this, false);
			current = body;
		}

		/// <summary>
		/// Font of the text written after this call.
		/// </summary>
		public void SetFont(Font font)
		{
			current.SetFont(font);
		}

		/// <summary>
		/// Alignment of the paragraphs started after this call.
		/// </summary>
		public void SetTextAlign(WordTextAlign align)
		{
			current.Align = align == WordTextAlign.Center ? "\\qc" : align == WordTextAlign.Right ? "\\qr" : align == WordTextAlign.Justified ? "\\qj" : "\\ql";
		}

		public void Write(string text)
		{
			current.Write(text);
		}

		public void WriteLine()
		{
			current.WriteLine();
		}

		/// <summary>
		/// A table whose cells start with the given font, a border of the given colour and the
		/// given padding (in points). It is written into the document by WordTable.SaveToDocument.
		/// </summary>
		public WordTable NewTable(Font font, Color borderColor, int rows, int columns, int padding)
		{
			return new WordTable(this, font, borderColor, rows, columns, padding);
		}

		/// <summary>
		/// Numbers the pages from start; the number is printed at the end of the footer.
		/// </summary>
		public void SetPageNumbering(int start)
		{
			pageStart = start;
		}

		public void HeaderStart()
		{
			current.Close();
			header = new RtfText(this, false) { Run = current.Run, Align = current.Align };
			current = header;
		}

		public void HeaderEnd()
		{
			current.Close();
			current = body;
		}

		public void FooterStart()
		{
			current.Close();
			footer = new RtfText(this, false) { Run = current.Run, Align = current.Align };
			current = footer;
		}

		public void FooterEnd()
		{
			if (pageStart >= 0)
			{
				current.Write(null);
				current.Text.Append(PageField());
			}
			current.Close();
			current = body;
		}

		/// <summary>
		/// Writes the document to the file, replacing it if it exists.
		/// </summary>
		public void SaveToFile(string fileName)
		{
			string footerText = footer != null ? footer.Text.ToString() : null;
			if (footerText == null && pageStart >= 0)
			{
				footerText = "\\pard\\qc " + body.Run + PageField() + "\\par";
			}
			string bodyText = body.Text + (body.IsOpen ? "\\par" : "") + "\\pard";
			if (fonts.Count == 0)
			{
				FontIndex("Times New Roman");
			}
			var rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1\r\n{\\fonttbl");
			for (int i = 0; i < fonts.Count; i++)
			{
				rtf.Append("{\\f").Append(i).Append("\\fnil\\fcharset0 ").Append(Escape(fonts[i])).Append(";}");
			}
			rtf.Append("}\r\n{\\colortbl;");
			foreach (Color color in colors)
			{
				rtf.AppendFormat("\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B);
			}
			rtf.Append("}\r\n");
			rtf.Append(format == WordDocumentFormat.Letter ? "\\paperw12240\\paperh15840" : "\\paperw11906\\paperh16838");
			rtf.Append("\\margl900\\margr900\\margt1134\\margb1134\\widowctrl\r\n\\sectd\\headery567\\footery567");
			if (pageStart >= 0)
			{
				rtf.Append("\\pgnstarts").Append(pageStart).Append("\\pgnrestart\\pgndec");
			}
			rtf.Append("\r\n");
			if (header != null)
			{
				rtf.Append("{\\header ").Append(header.Text).Append("}\r\n");
			}
			if (footerText != null)
			{
				rtf.Append("{\\footer ").Append(footerText).Append("}\r\n");
			}
			rtf.Append(bodyText).Append("}\r\n");
			File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
		}

		/// <summary>
		/// The body, header or footer being written, closed at its current paragraph, to put a
		/// table into.
		/// </summary>
		internal StringBuilder BeginBlock()
		{
			current.Close();
			return current.Text;
		}

		internal int FontIndex(string name)
		{
			int index = fonts.IndexOf(name);
			if (index < 0)
			{
				fonts.Add(name);
				index = fonts.Count - 1;
			}
			return index;
		}

		/// <summary>
		/// Index in the colour table; entry 0 is the automatic colour.
		/// </summary>
		internal int ColorIndex(Color color)
		{
			int index = colors.FindIndex(c => c.ToArgb() == color.ToArgb());
			if (index < 0)
			{
				colors.Add(color);
				index = colors.Count - 1;
			}
			return index + 1;
		}

		/// <summary>
		/// Character formatting of a font: family, size in half points and style.
		/// </summary>
		internal string FontRun(Font font)
		{
			if (font == null)
			{
				return "\\plain\\f" + FontIndex("Times New Roman") + "\\fs24";
			}
			string name = string.IsNullOrEmpty(font.OriginalFontName) ? font.Name : font.OriginalFontName;
			return "\\plain\\f" + FontIndex(name) + "\\fs" + (int)Math.Round(font.SizeInPoints * 2)
				+ (font.Bold ? "\\b" : "") + (font.Italic ? "\\i" : "") + (font.Underline ? "\\ul" : "") + (font.Strikeout ? "\\strike" : "");
		}

		private static string PageField()
		{
			return "{\\field{\\*\\fldinst PAGE }{\\fldrslt 1}}";
		}

		/// <summary>
		/// Text as RTF: backslash and braces escaped, line breaks and tabs as control words,
		/// other characters outside ASCII as Unicode escapes.
		/// </summary>
		internal static string Escape(string text)
		{
			var result = new StringBuilder();
			foreach (char c in text ?? "")
			{
				if (c == '\\' || c == '{' || c == '}')
				{
					result.Append('\\').Append(c);
				}
				else if (c == '\n')
				{
					result.Append("\\line ");
				}
				else if (c == '\t')
				{
					result.Append("\\tab ");
				}
				else if (c > 126)
				{
					result.Append("\\u").Append((short)c).Append('?');
				}
				else if (c >= ' ')
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}

	/// <summary>
	/// RTF paragraphs being written: the current font and alignment, and whether a paragraph
	/// is open.
	/// </summary>
	internal sealed class RtfText
	{
		private readonly WordDocument document;
		private readonly string paragraph;
		internal readonly StringBuilder Text = new StringBuilder();
		internal string Run;
		internal string Align = "\\ql";
		internal bool IsOpen;

		internal RtfText(WordDocument document, bool inTable)
		{
			this.document = document;
			paragraph = inTable ? "\\pard\\intbl" : "\\pard";
			Run = document.FontRun(null);
		}

		internal void SetFont(Font font)
		{
			Run = document.FontRun(font);
		}

		/// <summary>
		/// Starts a paragraph, with the current alignment, unless one is open.
		/// </summary>
		internal void Open()
		{
			if (!IsOpen)
			{
				Text.Append(paragraph).Append(Align).Append(' ');
				IsOpen = true;
			}
		}

		internal void Write(string text)
		{
			Open();
			Text.Append(Run).Append(' ').Append(WordDocument.Escape(text));
		}

		internal void WriteLine()
		{
			Open();
			Text.Append(Run).Append("\\par\r\n");
			IsOpen = false;
		}

		internal void Close()
		{
			if (IsOpen)
			{
				WriteLine();
			}
		}
	}
}
