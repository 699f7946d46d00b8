using System;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls
{
	/// <summary>
	/// A borderless popup showing the images of an image list as a grid. A click on an image
	/// raises ItemClick with its index and hides the popup; Escape or leaving the popup hides it
	/// and raises ItemClick with index -1, as does a click outside it. The popup is hidden, not
	/// disposed, so it can be shown again.
	/// </summary>
	public class ImageListPopup : Form, IMessageFilter
	{
		ImageList _images;
		Size _cell = new Size(32, 32);
		Point _offset;
		int _columns = 1;
		int _rows = 1;
		int _hot = -1;
		bool _open;
		bool _filtering;

		public ImageListPopup()
		{
			FormBorderStyle = FormBorderStyle.None;
			ControlBox = false;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			DoubleBuffered = true;
			BackgroundColor = Color.White;
			BackgroundOverColor = SystemColors.Highlight;
			HLinesColor = Color.LightGray;
			VLinesColor = Color.LightGray;
			BorderColor = Color.Black;
		}

		public Color BackgroundColor { get; set; }
		public Color BackgroundOverColor { get; set; }
		public Color HLinesColor { get; set; }
		public Color VLinesColor { get; set; }
		public Color BorderColor { get; set; }
		public bool EnableDragDrop { get; set; }

		public event ImageListPopupEventHandler ItemClick;

		int Count
		{
			get { return _images == null ? 0 : _images.Images.Count; }
		}

		/// <summary>
		/// Lays the images out: each cell is the image size plus the spacing; nbColumns columns
		/// and at least nbRows rows, with as many rows as all the images need. When that is taller
		/// than the screen, columns are added instead.
		/// </summary>
		public void Init(ImageList imageList, int horizontalSpacing, int verticalSpacing, int nbColumns, int nbRows)
		{
			_images = imageList;
			Size image = imageList == null ? new Size(16, 16) : imageList.ImageSize;
			_cell = new Size(image.Width + Math.Max(0, horizontalSpacing), image.Height + Math.Max(0, verticalSpacing));
			_offset = new Point((_cell.Width - image.Width) / 2, (_cell.Height - image.Height) / 2);
			_columns = Math.Max(1, nbColumns);
			_rows = Math.Max(Math.Max(1, nbRows), (Count + _columns - 1) / _columns);
			int maxRows = Math.Max(1, (Screen.PrimaryScreen.WorkingArea.Height - 1) / _cell.Height);
			if (_rows > maxRows)
			{
				_rows = maxRows;
				_columns = (Count + _rows - 1) / _rows;
			}
			ClientSize = new Size(_columns * _cell.Width + 1, _rows * _cell.Height + 1);
			_hot = -1;
			Invalidate();
		}

		/// <summary>
		/// Shows the popup with its top left corner at the screen point given, kept on the screen.
		/// </summary>
		public void Show(int x, int y)
		{
			Rectangle area = Screen.FromPoint(new Point(x, y)).WorkingArea;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(
				Math.Max(area.Left, Math.Min(x, area.Right - Width)),
				Math.Max(area.Top, Math.Min(y, area.Bottom - Height)));
			_hot = -1;
			_open = true;
			if (!_filtering)
			{
				Application.AddMessageFilter(this);
				_filtering = true;
			}
			Show();
			Activate();
		}

		/// <summary>
		/// Picks an item as a click on it does (an index out of range picks nothing).
		/// </summary>
		internal void Pick(int index)
		{
			if (index < 0 || index >= Count)
				index = -1;
			_open = false;
			Hide();
			ImageListPopupEventHandler handler = ItemClick;
			if (handler != null)
				handler(this, new ImageListPopupEventArgs(index, index < 0 ? null : _images.Images[index]));
		}

		int IndexAt(Point point)
		{
			if (point.X < 0 || point.Y < 0)
				return -1;
			int column = point.X / _cell.Width;
			int row = point.Y / _cell.Height;
			int index = row * _columns + column;
			return column < _columns && row < _rows && index < Count ? index : -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush back = new SolidBrush(BackgroundColor))
				g.FillRectangle(back, ClientRectangle);
			if (_hot >= 0)
			{
				using (SolidBrush over = new SolidBrush(BackgroundOverColor))
					g.FillRectangle(over, (_hot % _columns) * _cell.Width, (_hot / _columns) * _cell.Height, _cell.Width, _cell.Height);
			}
			for (int i = 0; i < Count; i++)
				_images.Draw(g, (i % _columns) * _cell.Width + _offset.X, (i / _columns) * _cell.Height + _offset.Y, i);
			using (Pen h = new Pen(HLinesColor))
			{
				for (int row = 1; row < _rows; row++)
					g.DrawLine(h, 0, row * _cell.Height, ClientSize.Width, row * _cell.Height);
			}
			using (Pen v = new Pen(VLinesColor))
			{
				for (int column = 1; column < _columns; column++)
					g.DrawLine(v, column * _cell.Width, 0, column * _cell.Width, ClientSize.Height);
			}
			using (Pen border = new Pen(BorderColor))
				g.DrawRectangle(border, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = IndexAt(e.Location);
			if (index != _hot)
			{
				_hot = index;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_hot = -1;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int index = IndexAt(e.Location);
			if (e.Button == MouseButtons.Left && index >= 0)
				Pick(index);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				Pick(-1);
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (_open)
				Pick(-1);
		}

		// A mouse button pressed on another window closes the open popup without a pick, also
		// where the window manager does not deactivate it. The filter stays installed until
		// Dispose, as removing it while filters run is not safe.
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			const int WM_NCLBUTTONDOWN = 0xA1, WM_NCRBUTTONDOWN = 0xA4, WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_MBUTTONDOWN = 0x207;
			bool press = m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN || m.Msg == WM_NCRBUTTONDOWN;
			if (_open && press && m.HWnd != Handle)
				Pick(-1);
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _filtering)
			{
				Application.RemoveMessageFilter(this);
				_filtering = false;
			}
			base.Dispose(disposing);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				if (_open)
					Pick(-1);
			}
		}
	}
}
