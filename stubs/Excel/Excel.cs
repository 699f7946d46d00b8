// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel), which cannot
// be had here; written from the program's callers. It reads a workbook saved as delimited text
// (one row a line, cells split by the delimiter passed to Open) into one worksheet. Only the
// names the program uses are defined, so the `using` next to System.Windows.Forms adds no
// ambiguity.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// The spreadsheet application.
	/// </summary>
	public interface Application
	{
		bool DisplayAlerts { get; set; }
		Workbooks Workbooks { get; }
		void Quit();
	}

	/// <summary>
	/// The open workbooks.
	/// </summary>
	public interface Workbooks
	{
		Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
	}

	/// <summary>
	/// A workbook and its worksheets.
	/// </summary>
	public interface Workbook
	{
		Sheets Worksheets { get; }
	}

	/// <summary>
	/// The worksheets of a workbook, from index 1.
	/// </summary>
	public interface Sheets
	{
		object this[object index] { get; }
	}

	/// <summary>
	/// A worksheet; Cells[row, column] gives one cell, both from 1.
	/// </summary>
	public interface Worksheet
	{
		Range Cells { get; }
	}

	/// <summary>
	/// A cell: its text ("" past the data) and its comment (null when none).
	/// </summary>
	public interface Range
	{
		object this[object RowIndex, object ColumnIndex] { get; }
		object Text { get; }
		Comment Comment { get; }
	}

	/// <summary>
	/// A cell comment.
	/// </summary>
	public interface Comment
	{
		string Text(object Text = null, object Start = null, object Overwrite = null);
	}

	/// <summary>
	/// The platform a text file was written on.
	/// </summary>
	public enum XlPlatform
	{
		xlMacintosh = 1,
		xlWindows,
		xlMSDOS
	}

	/// <summary>
	/// The application object the program creates.
	/// </summary>
	public class ApplicationClass : Application, Workbooks
	{
		readonly List<Workbook> open = new List<Workbook>();

		public bool DisplayAlerts { get; set; }

		public Workbooks Workbooks
		{
			get { return this; }
		}

		public void Quit()
		{
			open.Clear();
		}

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			string delimiter = Delimiter as string;
			List<string[]> rows = new List<string[]>();
			foreach (string line in File.ReadAllLines(Filename))
			{
				rows.Add(line.Split(new string[] { string.IsNullOrEmpty(delimiter) ? "\t" : delimiter }, StringSplitOptions.None));
			}
			Workbook book = new TextWorkbook(rows);
			open.Add(book);
			return book;
		}

		sealed class TextWorkbook : Workbook, Sheets, Worksheet
		{
			readonly List<string[]> rows;

			internal TextWorkbook(List<string[]> rows)
			{
				this.rows = rows;
			}

			public Sheets Worksheets
			{
				get { return this; }
			}

			public object this[object index]
			{
				get
				{
					if (Convert.ToInt32(index) != 1)
					{
						throw new ArgumentOutOfRangeException("index", "A text workbook has one worksheet.");
					}
					return this;
				}
			}

			public Range Cells
			{
				get { return new Cell(rows, 1, 1); }
			}
		}

		sealed class Cell : Range
		{
			readonly List<string[]> rows;
			readonly int row, column;

			internal Cell(List<string[]> rows, int row, int column)
			{
				this.rows = rows;
				this.row = row;
				this.column = column;
			}

			/// <summary>
			/// The cell at that offset from this one, counted from 1 as in Excel.
			/// </summary>
			public object this[object RowIndex, object ColumnIndex]
			{
				get { return new Cell(rows, row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1); }
			}

			public object Text
			{
				get
				{
					bool inside = row >= 1 && row <= rows.Count && column >= 1 && column <= rows[row - 1].Length;
					return inside ? rows[row - 1][column - 1] : string.Empty;
				}
			}

			public Comment Comment
			{
				get { return null; }
			}
		}
	}
}
