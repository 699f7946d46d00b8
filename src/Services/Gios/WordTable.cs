using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace needle.Services.Gios.Word
{
	/// <summary>
	/// A table of a WordDocument: rows of cells under relative column widths. A cell whose
	/// ColSpan is more than 1 takes the place of the cells it spans.
	/// </summary>
	public class WordTable
	{
		private readonly WordDocument document;
		private readonly WordRow[] rows;
		private readonly int[] widths;

		internal WordTable(WordDocument document, Font font, Color borderColor, int rows, int columns, int padding)
		{
			this.document = document;
			this.rows = new WordRow[rows];
			for (int r = 0; r < rows; r++)
			{
				var cells = new WordCell[columns];
				for (int c = 0; c < columns; c++)
				{
					cells[c] = new WordCell(document, font, borderColor, padding);
				}
				this.rows[r] = new WordRow(cells);
			}
			widths = new int[columns];
			SetColumnsWidth(widths);
		}

		public WordRow[] Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// Every cell, row by row.
		/// </summary>
		public IEnumerable<WordCell> Cells
		{
			get
			{
				foreach (WordRow row in rows)
				{
					for (int c = 0; c < widths.Length; c++)
					{
						yield return row[c];
					}
				}
			}
		}

		/// <summary>
		/// Relative widths of the columns (for example percentages); the table width passed to
		/// SaveToDocument is shared out in proportion to them. Zero widths make equal columns.
		/// </summary>
		public void SetColumnsWidth(params int[] widths)
		{
			if (widths == null || widths.Length != this.widths.Length)
			{
				throw new ArgumentException("One width is needed for each of the " + this.widths.Length + " columns.", "widths");
			}
			int total = 0;
			foreach (int width in widths)
			{
				if (width < 0)
				{
					throw new ArgumentOutOfRangeException("widths");
				}
				total += width;
			}
			for (int c = 0; c < widths.Length; c++)
			{
				this.widths[c] = total == 0 ? 1 : widths[c];
			}
		}

		public void SetContentAlignment(ContentAlignment alignment)
		{
			foreach (WordCell cell in Cells)
			{
				cell.SetContentAlignment(alignment);
			}
		}

		public void SetFont(Font font)
		{
			foreach (WordCell cell in Cells)
			{
				cell.SetFont(font);
			}
		}

		/// <summary>
		/// Writes the table into the document where it is being written: width and left indent
		/// in twips.
		/// </summary>
		public void SaveToDocument(int width, int leftIndent)
		{
			StringBuilder rtf = document.BeginBlock();
			int total = 0;
			foreach (int w in widths)
			{
				total += w;
			}
			var edges = new int[widths.Length + 1];
			for (int c = 0, sum = 0; c <= widths.Length; c++)
			{
				edges[c] = leftIndent + (int)((long)width * sum / total);
				sum += c < widths.Length ? widths[c] : 0;
			}
			foreach (WordRow row in rows)
			{
				rtf.Append("\\trowd\\trgaph0\\trleft").Append(leftIndent);
				if (row.Height > 0)
				{
					rtf.Append("\\trrh").Append(row.Height);
				}
				var shown = new List<WordCell>();
				var shownWidths = new List<int>();
				for (int c = 0; c < widths.Length;)
				{
					WordCell cell = row[c];
					int end = Math.Min(widths.Length, c + Math.Max(1, cell.ColSpan));
					cell.AppendDefinition(rtf, edges[end]);
					shown.Add(cell);
					shownWidths.Add(edges[end] - edges[c]);
					c = end;
				}
				rtf.Append("\r\n");
				for (int i = 0; i < shown.Count; i++)
				{
					shown[i].AppendContent(rtf, shownWidths[i]);
				}
				rtf.Append("\\row\r\n");
			}
		}
	}

	/// <summary>
	/// A row of a WordTable; its cells are indexed by column.
	/// </summary>
	public class WordRow
	{
		private readonly WordCell[] cells;

		internal WordRow(WordCell[] cells)
		{
			this.cells = cells;
		}

		internal int Height { get; private set; }

		public WordCell this[int column]
		{
			get { return cells[column]; }
		}

		/// <summary>
		/// Least height of the row, in twips; it grows with its content.
		/// </summary>
		public void SetRowHeight(int height)
		{
			Height = height;
		}
	}
}
