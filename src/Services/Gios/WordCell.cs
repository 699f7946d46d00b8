using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace needle.Services.Gios.Word
{
	/// <summary>
	/// A cell of a WordTable: its paragraphs of text and pictures, borders, padding and
	/// alignment. The font and the horizontal alignment apply to what is written after they
	/// are set; the vertical alignment to the whole cell.
	/// </summary>
	public class WordCell
	{
		private readonly WordDocument document;
		private readonly RtfText text;
		private readonly List<string> pictures = new List<string>();
		private readonly List<Size> pictureSizes = new List<Size>();
		private string verticalAlign = "\\clvertalt";
		private Color borderColor;
		private int borderWidth;
		private bool top, right, bottom, left;
		private int padding;

		internal WordCell(WordDocument document, Font font, Color borderColor, int padding)
		{
			this.document = document;
			text = new RtfText(document, true);
			ColSpan = 1;
			SetFont(font);
			SetBorders(borderColor, 1, true, true, true, true);
			SetCellPadding(padding);
		}

		/// <summary>
		/// Number of columns the cell covers, its own and the ones to its right.
		/// </summary>
		public int ColSpan { get; set; }

		/// <summary>
		/// Borders of the given colour and width in points on the chosen sides; a zero width or a
		/// transparent colour draws none.
		/// </summary>
		public void SetBorders(Color color, int width, bool top, bool right, bool bottom, bool left)
		{
			borderColor = color;
			borderWidth = width;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
			this.left = left;
		}

		public void SetContentAlignment(ContentAlignment alignment)
		{
			int value = (int)alignment;
			verticalAlign = value < 0x10 ? "\\clvertalt" : value < 0x100 ? "\\clvertalc" : "\\clvertalb";
			text.Align = (value & 0x444) != 0 ? "\\qr" : (value & 0x222) != 0 ? "\\qc" : "\\ql";
		}

		/// <summary>
		/// Space between the borders and the content, in points.
		/// </summary>
		public void SetCellPadding(int padding)
		{
			this.padding = padding;
		}

		public void SetFont(Font font)
		{
			text.SetFont(font);
		}

		public void Write(string text)
		{
			this.text.Write(text);
		}

		public void WriteLine()
		{
			text.WriteLine();
		}

		public void WriteLine(string text)
		{
			this.text.Write(text);
			this.text.WriteLine();
		}

		/// <summary>
		/// Puts the picture of an image file, as PNG, scaled to the height in points (narrowed to
		/// the cell if it is wider). A missing file puts nothing.
		/// </summary>
		public void PutImage(string fileName, int height)
		{
			if (!File.Exists(fileName))
			{
				return;
			}
			var hex = new StringBuilder();
			Size size;
			using (Image image = Image.FromFile(fileName))
			using (var stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				size = image.Size;
				byte[] bytes = stream.ToArray();
				for (int i = 0; i < bytes.Length; i++)
				{
					hex.Append(bytes[i].ToString("x2")).Append(i % 64 == 63 ? "\r\n" : "");
				}
			}
			int heightGoal = height * 20;
			pictures.Add(string.Format("\\picw{0}\\pich{1}\r\n{2}}}", size.Width, size.Height, hex));
			pictureSizes.Add(new Size((int)((long)heightGoal * size.Width / Math.Max(1, size.Height)), heightGoal));
			text.Open();
			text.Text.Append(text.Run).Append(" \u0001");
		}

		/// <summary>
		/// The cell's definition in the row: vertical alignment, borders, padding and its right
		/// edge in twips.
		/// </summary>
		internal void AppendDefinition(StringBuilder rtf, int rightEdge)
		{
			rtf.Append(verticalAlign);
			if (borderWidth > 0 && borderColor.A > 0)
			{
				string border = "\\brdrs\\brdrw" + Math.Min(75, borderWidth * 20) + "\\brdrcf" + document.ColorIndex(borderColor);
				rtf.Append(top ? "\\clbrdrt" + border : "").Append(left ? "\\clbrdrl" + border : "")
					.Append(bottom ? "\\clbrdrb" + border : "").Append(right ? "\\clbrdrr" + border : "");
			}
			int twips = padding * 20;
			rtf.AppendFormat("\\clpadl{0}\\clpadfl3\\clpadt{0}\\clpadft3\\clpadr{0}\\clpadfr3\\clpadb{0}\\clpadfb3\\cellx{1}", twips, rightEdge);
		}

		/// <summary>
		/// The cell's paragraphs, the last one ended by \cell; pictures are narrowed to the
		/// width of the cell.
		/// </summary>
		internal void AppendContent(StringBuilder rtf, int width)
		{
			string content = text.Text.ToString();
			if (text.IsOpen)
			{
				content += "\\cell";
			}
			else if (content.EndsWith("\\par\r\n", StringComparison.Ordinal))
			{
				content = content.Substring(0, content.Length - 6) + "\\cell";
			}
			else
			{
				content = "\\pard\\intbl\\cell";
			}
			int room = Math.Max(1, width - 2 * padding * 20);
			var parts = content.Split('\u0001');
			rtf.Append(parts[0]);
			for (int i = 1; i < parts.Length; i++)
			{
				Size goal = pictureSizes[i - 1];
				if (goal.Width > room)
				{
					goal = new Size(room, (int)((long)goal.Height * room / goal.Width));
				}
				rtf.AppendFormat("{{\\pict\\pngblip\\picwgoal{0}\\pichgoal{1}", goal.Width, goal.Height)
					.Append(pictures[i - 1]).Append(parts[i]);
			}
			rtf.Append("\r\n");
		}
	}
}
