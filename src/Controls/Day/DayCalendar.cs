using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using needle.Appointments;

namespace needle.UI.Controls.Day
{
	/// <summary>
	/// Day view of the diary: one column a day and one row a half hour, with the appointments the
	/// owner resolves drawn in their times. A click selects an appointment or a time slot; typing
	/// edits an appointment's text, or a new appointment's subject, in place.
	/// </summary>
	public class DayCalendar : Control
	{
		private const int HourWidth = 50;
		private const int AppointmentMargin = 4;

		private readonly List<DateTime> dateInfo = new List<DateTime>();
		private readonly VScrollBar scrollBar = new VScrollBar();
		private List<IAppointment> resolved = new List<IAppointment>();
		private InplaceEditor editor;
		private AbstractRenderer renderer = new NeedleRenderer();
		private DrawTool activeTool;
		private IAppointment selectedAppointment;
		private bool selectedAppointmentIsNew, editing, selectionPending;
		private DateTime selectDate = DateTime.Today, selectionStart, selectionEnd;
		private int daysToShow = 1, startHour = 0, endHour = 24, halfHourHeight = 18;
		private int workingHourStart = 8, workingMinuteStart = 0, workingHourEnd = 18, workingMinuteEnd = 0;
		private bool allowScroll = true;

		public DayCalendar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			TabStop = true;
			AllowNew = true;
			AllowInplaceEditing = true;
			AutoCompleteMode = AutoCompleteMode.None;
			AutoCompleteSource = AutoCompleteSource.None;
			ActiveTool = new DrawTool();
			scrollBar.Visible = false;
			scrollBar.ValueChanged += delegate { PlaceEditor(); Invalidate(); };
			Controls.Add(scrollBar);
		}

		/// <summary>Raised when typing in an empty slot is kept: the subject and the slot's times.</summary>
		public event NewAppointmentEventHandler NewAppointment;

		/// <summary>Raised while painting and hit-testing to get the appointments of the days shown.</summary>
		public event ResolveAppointmentsEventHandler ResolveAppointments;

		/// <summary>Raised when the selected appointment or the selected time slot changes.</summary>
		public event EventHandler SelectionChanged;

		#region Properties

		/// <summary>The tool that the mouse is forwarded to; it is given this calendar.</summary>
		public DrawTool ActiveTool
		{
			get { return activeTool; }
			set
			{
				activeTool = value;
				if (value != null) { value.DayCalendar = this; }
			}
		}

		/// <summary>First day shown when no dates were added with AddDateTimeInfo.</summary>
		public DateTime SelectDate
		{
			get { return selectDate; }
			set { selectDate = value; Changed(); }
		}

		public IAppointment SelectedAppointment
		{
			get { return selectedAppointment; }
			set
			{
				if (selectedAppointment == value) { return; }
				selectedAppointment = value;
				Invalidate();
				OnSelectionChanged(EventArgs.Empty);
			}
		}

		/// <summary>True while the selected appointment is the one being typed into an empty slot.</summary>
		public bool SelectedAppointmentIsNew
		{
			get { return selectedAppointmentIsNew; }
		}

		/// <summary>True while the in-place editor is open.</summary>
		public bool CurrentlyEditing
		{
			get { return editing; }
		}

		public DateTime SelectionStart
		{
			get { return selectionStart; }
			set { selectionStart = value; Invalidate(); }
		}

		public DateTime SelectionEnd
		{
			get { return selectionEnd; }
			set { selectionEnd = value; Invalidate(); }
		}

		public int StartHour
		{
			get { return startHour; }
			set { startHour = value; Changed(); }
		}

		/// <summary>The hour the last row ends at (24 shows up to midnight).</summary>
		public int EndHour
		{
			get { return endHour; }
			set { endHour = value; Changed(); }
		}

		public int WorkingHourStart
		{
			get { return workingHourStart; }
			set { workingHourStart = value; Invalidate(); }
		}

		public int WorkingHourEnd
		{
			get { return workingHourEnd; }
			set { workingHourEnd = value; Invalidate(); }
		}

		public int WorkingMinuteStart
		{
			get { return workingMinuteStart; }
			set { workingMinuteStart = value; Invalidate(); }
		}

		public int WorkingMinuteEnd
		{
			get { return workingMinuteEnd; }
			set { workingMinuteEnd = value; Invalidate(); }
		}

		/// <summary>The most day columns shown (at least one).</summary>
		public int DaysToShow
		{
			get { return daysToShow; }
			set { daysToShow = Math.Max(1, value); Changed(); }
		}

		/// <summary>Height in pixels of a half-hour row.</summary>
		public int HalfHourHeight
		{
			get { return halfHourHeight; }
			set { halfHourHeight = Math.Max(8, value); Changed(); }
		}

		public bool AllowInplaceEditing { get; set; }

		public bool AllowNew { get; set; }

		public bool AllowScroll
		{
			get { return allowScroll; }
			set { allowScroll = value; Changed(); }
		}

		public AutoCompleteMode AutoCompleteMode { get; set; }

		public AutoCompleteSource AutoCompleteSource { get; set; }

		public AutoCompleteStringCollection AutoCompleteCustomSource { get; set; }

		/// <summary>Paints the calendar; null sets a default NeedleRenderer.</summary>
		public AbstractRenderer Renderer
		{
			get { return renderer; }
			set { renderer = value ?? new NeedleRenderer(); Changed(); }
		}

		#endregion

		#region Dates and layout

		/// <summary>Adds a day to show; the days added are shown sorted instead of SelectDate's.</summary>
		public void AddDateTimeInfo(DateTime date)
		{
			if (!dateInfo.Contains(date.Date)) { dateInfo.Add(date.Date); }
			Changed();
		}

		public void ResetDateTimeInfo()
		{
			dateInfo.Clear();
			Changed();
		}

		private List<DateTime> Days()
		{
			List<DateTime> days = new List<DateTime>(dateInfo);
			days.Sort();
			if (days.Count == 0)
			{
				for (int i = 0; i < daysToShow; i++) { days.Add(selectDate.Date.AddDays(i)); }
			}
			if (days.Count > daysToShow) { days.RemoveRange(daysToShow, days.Count - daysToShow); }
			return days;
		}

		private int FirstHour
		{
			get { return Math.Max(0, Math.Min(startHour, 23)); }
		}

		private int LastHour
		{
			get { return Math.Max(FirstHour + 1, Math.Min(endHour, 24)); }
		}

		private int Rows
		{
			get { return (LastHour - FirstHour) * 2; }
		}

		private int HeaderHeight
		{
			get { return renderer.Font.Height + 8; }
		}

		private int ScrollRange
		{
			get { return Math.Max(0, Rows * halfHourHeight - (ClientSize.Height - HeaderHeight)); }
		}

		private bool ScrollNeeded
		{
			get { return allowScroll && ScrollRange > 0; }
		}

		private int Offset
		{
			get { return ScrollNeeded ? Math.Min(scrollBar.Value, ScrollRange) : 0; }
		}

		private int GridRight
		{
			get { return ClientSize.Width - (ScrollNeeded ? SystemInformation.VerticalScrollBarWidth : 0); }
		}

		private int ColumnX(int column, int count)
		{
			return HourWidth + Math.Max(0, GridRight - HourWidth) * column / count;
		}

		private int TimeY(DateTime day, DateTime time)
		{
			return HeaderHeight - Offset + (int)Math.Round((time - day.AddHours(FirstHour)).TotalMinutes * halfHourHeight / 30);
		}

		/// <summary>Where an appointment from start to end is drawn: clamped to the hours shown, at least a half hour high.</summary>
		private void Span(DateTime day, DateTime start, DateTime end, out DateTime top, out DateTime bottom)
		{
			DateTime first = day.AddHours(FirstHour), last = day.AddHours(LastHour);
			top = start < first ? first : start > last.AddMinutes(-30) ? last.AddMinutes(-30) : start;
			bottom = end < top.AddMinutes(30) ? top.AddMinutes(30) : end > last ? last : end;
		}

		/// <summary>The rectangle of the time from start to end in start's day column; empty if that day is not shown.</summary>
		private Rectangle TimeRectangle(DateTime start, DateTime end)
		{
			List<DateTime> days = Days();
			int column = days.IndexOf(start.Date);
			if (column < 0) { return Rectangle.Empty; }
			DateTime top, bottom;
			Span(start.Date, start, end, out top, out bottom);
			return Rectangle.FromLTRB(ColumnX(column, days.Count), TimeY(start.Date, top), ColumnX(column + 1, days.Count), TimeY(start.Date, bottom));
		}

		/// <summary>The on-screen rectangle of the half-hour slot that holds time; empty when it is not shown.</summary>
		internal Rectangle GetSlotRectangle(DateTime time)
		{
			DateTime slot = time.Date.AddMinutes(Math.Floor(time.TimeOfDay.TotalMinutes / 30) * 30);
			if (slot.Hour < FirstHour || slot >= slot.Date.AddHours(LastHour)) { return Rectangle.Empty; }
			Rectangle rect = TimeRectangle(slot, slot.AddMinutes(30));
			Rectangle grid = Rectangle.FromLTRB(HourWidth, HeaderHeight, GridRight, ClientSize.Height);
			return rect.IntersectsWith(grid) ? rect : Rectangle.Empty;
		}

		/// <summary>
		/// The appointments of the days shown with their rectangles; appointments that overlap share
		/// their day's width side by side.
		/// </summary>
		private List<KeyValuePair<IAppointment, Rectangle>> Place(List<DateTime> days)
		{
			List<KeyValuePair<IAppointment, Rectangle>> placed = new List<KeyValuePair<IAppointment, Rectangle>>();
			for (int c = 0; c < days.Count; c++)
			{
				DateTime day = days[c];
				List<IAppointment> list = resolved.FindAll(a => a != null && a.StartDate.Date == day);
				list.Sort((a, b) => a.StartDate != b.StartDate ? a.StartDate.CompareTo(b.StartDate) : b.EndDate.CompareTo(a.EndDate));
				int left = ColumnX(c, days.Count) + AppointmentMargin, width = ColumnX(c + 1, days.Count) - AppointmentMargin - left;
				DateTime[] tops = new DateTime[list.Count], bottoms = new DateTime[list.Count];
				int[] lanes = new int[list.Count];
				for (int i = 0; i < list.Count;)
				{
					// A group lasts while the next appointment starts before the group's latest end.
					List<DateTime> laneEnds = new List<DateTime>();
					DateTime groupEnd = DateTime.MinValue;
					int j = i;
					for (; j < list.Count; j++)
					{
						Span(day, list[j].StartDate, list[j].EndDate, out tops[j], out bottoms[j]);
						if (j > i && tops[j] >= groupEnd) { break; }
						DateTime top = tops[j];
						int lane = laneEnds.FindIndex(end => end <= top);
						if (lane < 0) { lane = laneEnds.Count; laneEnds.Add(bottoms[j]); }
						else { laneEnds[lane] = bottoms[j]; }
						lanes[j] = lane;
						if (bottoms[j] > groupEnd) { groupEnd = bottoms[j]; }
					}
					for (int k = i; k < j; k++)
					{
						int x = left + width * lanes[k] / laneEnds.Count, right = left + width * (lanes[k] + 1) / laneEnds.Count;
						placed.Add(new KeyValuePair<IAppointment, Rectangle>(list[k],
							Rectangle.FromLTRB(x, TimeY(day, tops[k]) + 1, right - 1, TimeY(day, bottoms[k]))));
					}
					i = j;
				}
			}
			return placed;
		}

		private void Resolve(List<DateTime> days)
		{
			ResolveAppointmentsEventArgs args = new ResolveAppointmentsEventArgs(days[0], days[days.Count - 1]);
			// A handler that fails (the owner's list may not be loaded yet) leaves the days empty
			// rather than breaking the paint.
			try
			{
				if (ResolveAppointments != null) { ResolveAppointments(this, args); }
			}
			catch (Exception)
			{
				args.Appointments = null;
			}
			resolved = args.Appointments ?? new List<IAppointment>();
		}

		/// <summary>The date and time of the half hour under the point, clamped to the days and hours shown.</summary>
		public DateTime GetTimeAt(int x, int y)
		{
			List<DateTime> days = Days();
			int column = 0;
			while (column < days.Count - 1 && x >= ColumnX(column + 1, days.Count)) { column++; }
			int row = (int)Math.Floor((y - HeaderHeight + Offset) / (double)halfHourHeight);
			row = Math.Max(0, Math.Min(row, Rows - 1));
			return days[column].AddHours(FirstHour).AddMinutes(30 * row);
		}

		/// <summary>The appointment drawn under the point, or null.</summary>
		public IAppointment GetAppointmentAt(int x, int y)
		{
			if (x < HourWidth || x >= GridRight || y < HeaderHeight) { return null; }
			List<DateTime> days = Days();
			Resolve(days);
			List<KeyValuePair<IAppointment, Rectangle>> placed = Place(days);
			for (int i = placed.Count - 1; i >= 0; i--)
			{
				if (placed[i].Value.Contains(x, y)) { return placed[i].Key; }
			}
			return null;
		}

		private void Changed()
		{
			UpdateScrollBar();
			Invalidate();
		}

		private void UpdateScrollBar()
		{
			int visible = Math.Max(1, ClientSize.Height - HeaderHeight), range = ScrollRange;
			if (ScrollNeeded)
			{
				if (scrollBar.Value > range) { scrollBar.Value = range; }
				scrollBar.Bounds = new Rectangle(ClientSize.Width - SystemInformation.VerticalScrollBarWidth, HeaderHeight, SystemInformation.VerticalScrollBarWidth, visible);
				scrollBar.Maximum = range + visible - 1;
				scrollBar.LargeChange = visible;
				scrollBar.SmallChange = halfHourHeight;
			}
			else if (scrollBar.Value != 0)
			{
				scrollBar.Value = 0;
			}
			scrollBar.Visible = ScrollNeeded;
			PlaceEditor();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Changed();
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			List<DateTime> days = Days();
			Resolve(days);
			UpdateScrollBar();
			int header = HeaderHeight, offset = Offset, bottom = ClientSize.Height;
			g.Clear(BackColor);

			g.SetClip(Rectangle.FromLTRB(HourWidth, header, GridRight, bottom));
			TimeSpan workStart = new TimeSpan(workingHourStart, workingMinuteStart, 0), workEnd = new TimeSpan(workingHourEnd, workingMinuteEnd, 0);
			bool slotsSelected = selectedAppointment == null || selectedAppointmentIsNew;
			for (int c = 0; c < days.Count; c++)
			{
				for (int r = 0; r < Rows; r++)
				{
					DateTime time = days[c].AddHours(FirstHour).AddMinutes(30 * r);
					Rectangle rect = Rectangle.FromLTRB(ColumnX(c, days.Count), header - offset + r * halfHourHeight,
						ColumnX(c + 1, days.Count), header - offset + (r + 1) * halfHourHeight);
					if (!rect.IntersectsWith(e.ClipRectangle)) { continue; }
					renderer.DrawSlot(g, rect, time, time.TimeOfDay >= workStart && time.TimeOfDay < workEnd,
						slotsSelected && time >= selectionStart && time < selectionEnd);
				}
			}
			foreach (KeyValuePair<IAppointment, Rectangle> item in Place(days))
			{
				renderer.DrawAppointment(g, item.Value, item.Key, item.Key == selectedAppointment);
			}

			g.SetClip(Rectangle.FromLTRB(0, header, HourWidth, bottom));
			for (int hour = FirstHour; hour < LastHour; hour++)
			{
				renderer.DrawHourLabel(g, new Rectangle(0, header - offset + (hour - FirstHour) * 2 * halfHourHeight, HourWidth, 2 * halfHourHeight), hour);
			}
			g.ResetClip();

			using (Brush corner = new SolidBrush(renderer.HoursBackColor))
			{
				g.FillRectangle(corner, 0, 0, HourWidth, header);
			}
			for (int c = 0; c < days.Count; c++)
			{
				renderer.DrawHeader(g, Rectangle.FromLTRB(ColumnX(c, days.Count), 0, ColumnX(c + 1, days.Count), header), days[c]);
			}
			base.OnPaint(e);
		}

		#endregion

		#region Mouse and keyboard

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null) { SelectionChanged(this, e); }
		}

		/// <summary>
		/// Left or right button: an open edit is kept, then the appointment under the mouse is
		/// selected, or else the half hour there (a right click inside the selected slots keeps them).
		/// SelectionChanged follows on the release, after the click, so the owner's click handler
		/// still tells a newly selected appointment from the one it already shows.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!Focused) { Focus(); }
			FinishEditing(true);
			bool button = e.Button == MouseButtons.Left || e.Button == MouseButtons.Right;
			if (button && e.X >= HourWidth && e.X < GridRight && e.Y >= HeaderHeight)
			{
				IAppointment appointment = GetAppointmentAt(e.X, e.Y);
				bool changed = appointment != selectedAppointment;
				selectedAppointment = appointment;
				if (appointment == null)
				{
					DateTime time = GetTimeAt(e.X, e.Y);
					bool inside = time >= selectionStart && time < selectionEnd;
					if (e.Button == MouseButtons.Left || !inside)
					{
						changed |= time != selectionStart || time.AddMinutes(30) != selectionEnd;
						selectionStart = time;
						selectionEnd = time.AddMinutes(30);
					}
					if (activeTool != null) { activeTool.MouseDown(e); }
				}
				Invalidate();
				selectionPending |= changed;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (activeTool != null && e.Button == MouseButtons.Left && !editing && selectedAppointment == null)
			{
				DateTime start = selectionStart, end = selectionEnd;
				activeTool.MouseMove(e);
				if (start != selectionStart || end != selectionEnd) { OnSelectionChanged(EventArgs.Empty); }
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (activeTool != null) { activeTool.MouseUp(e); }
			base.OnMouseUp(e);
			if (selectionPending)
			{
				selectionPending = false;
				OnSelectionChanged(EventArgs.Empty);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (ScrollNeeded)
			{
				scrollBar.Value = Math.Max(0, Math.Min(ScrollRange, scrollBar.Value - e.Delta / 120 * 2 * halfHourHeight));
			}
			base.OnMouseWheel(e);
		}

		/// <summary>F2 edits the selected appointment's text; Enter keeps and Escape drops an open edit.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (editing && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape))
			{
				FinishEditing(e.KeyCode == Keys.Enter);
				e.Handled = true;
			}
			else if (!editing && e.KeyCode == Keys.F2 && AllowInplaceEditing && selectedAppointment != null)
			{
				StartEditing(selectedAppointment, false, selectedAppointment.String ?? string.Empty);
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// A typed character opens the editor seeded with it: over the selected appointment (with
		/// AllowInplaceEditing) or over the selected slots for a new appointment (with AllowNew).
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar))
			{
				string typed = e.KeyChar.ToString();
				if (editing)
				{
					editor.SelectedText = typed;
				}
				else if (selectedAppointment != null)
				{
					if (AllowInplaceEditing) { StartEditing(selectedAppointment, false, typed); }
				}
				else if (AllowNew && selectionEnd > selectionStart)
				{
					Appointment appointment = new Appointment();
					appointment.Date = selectionStart.Date;
					appointment.StartDate = selectionStart;
					appointment.EndDate = selectionEnd;
					appointment.String = string.Empty;
					StartEditing(appointment, true, typed);
				}
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		#endregion

		#region In-place editing

		private void StartEditing(IAppointment appointment, bool isNew, string text)
		{
			if (TimeRectangle(appointment.StartDate, appointment.EndDate).IsEmpty) { return; }
			if (editor == null)
			{
				editor = new InplaceEditor(this);
				editor.Visible = false;
				editor.TextChanged += delegate { if (editing) { Text = editor.Text; } };
				Controls.Add(editor);
			}
			// The control's text starts as the unchanged text, so only real typing reaches the
			// owner's TextChanged while CurrentlyEditing is true.
			Text = isNew ? string.Empty : appointment.String ?? string.Empty;
			selectedAppointmentIsNew = isNew;
			editing = true;
			SelectedAppointment = appointment;
			editor.Font = renderer.Font;
			editor.AutoCompleteCustomSource = AutoCompleteCustomSource;
			editor.AutoCompleteSource = AutoCompleteSource;
			editor.AutoCompleteMode = AutoCompleteMode;
			editor.Text = text;
			editor.SelectionStart = text.Length;
			PlaceEditor();
			editor.Visible = true;
			editor.BringToFront();
			editor.Focus();
			Invalidate();
		}

		private void PlaceEditor()
		{
			if (!editing || editor == null) { return; }
			Rectangle rect = TimeRectangle(selectedAppointment.StartDate, selectedAppointment.EndDate);
			if (rect.IsEmpty)
			{
				FinishEditing(true);
				return;
			}
			// Over the appointment as drawn (its lane among overlapping ones), else over the slots.
			rect = Rectangle.FromLTRB(rect.X + AppointmentMargin, rect.Y + 1, rect.Right - AppointmentMargin, rect.Bottom);
			foreach (KeyValuePair<IAppointment, Rectangle> item in Place(Days()))
			{
				if (item.Key == selectedAppointment) { rect = item.Value; }
			}
			editor.Bounds = new Rectangle(rect.X, rect.Y, Math.Max(20, rect.Width), rect.Height);
		}

		/// <summary>
		/// Closes the in-place editor: with commit, a new appointment's subject raises NewAppointment
		/// (unless empty) and an appointment's text is written to its String; otherwise the typing
		/// is dropped. Does nothing when no edit is open.
		/// </summary>
		public void FinishEditing(bool commit)
		{
			if (!editing) { return; }
			editing = false;
			bool isNew = selectedAppointmentIsNew;
			selectedAppointmentIsNew = false;
			IAppointment appointment = selectedAppointment;
			string text = editor.Text;
			if (editor.Focused) { Focus(); }
			editor.Visible = false;
			if (isNew)
			{
				selectedAppointment = null;
				if (commit && text.Trim().Length > 0 && NewAppointment != null)
				{
					NewAppointment(this, new NewAppointmentEventArgs(text, selectionStart, selectionEnd));
				}
				OnSelectionChanged(EventArgs.Empty);
			}
			else if (commit)
			{
				appointment.String = text;
			}
			Invalidate();
		}

		/// <summary>The editor's text box: Enter keeps and Escape drops the edit before anything else sees the key.</summary>
		private class InplaceEditor : System.Windows.Forms.TextBox
		{
			private readonly DayCalendar owner;

			public InplaceEditor(DayCalendar owner)
			{
				this.owner = owner;
				BorderStyle = BorderStyle.FixedSingle;
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				if (keyData == Keys.Enter || keyData == Keys.Escape)
				{
					owner.FinishEditing(keyData == Keys.Enter);
					return true;
				}
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		#endregion
	}
}
