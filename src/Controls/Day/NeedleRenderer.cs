/*
 * Paints the parts of the day view on behalf of the AbstractRenderer base: column headers, hour
 * labels, time slots and appointment boxes. Each method draws only inside the rectangle it is
 * given and creates and disposes its own brushes, pens and formats. Fixed colours live in static
 * fields, while the hour, header and weekend colours are assigned to the base's settable
 * properties in the constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using needle.Appointments;

namespace needle.UI.Controls.Day
{
	/// <summary>
	/// The diary's look of the day view: light blue headers and hours, white working hours,
	/// shaded free hours, appointments filled with a gradient of their colour.
	/// </summary>
	public class NeedleRenderer : AbstractRenderer
	{
		private static readonly Color WorkingColor = Color.White;
		private static readonly Color FreeColor = Color.FromArgb(232, 238, 247);
		private static readonly Color SelectionColor = Color.FromArgb(182, 206, 240);
		private static readonly Color LineColor = Color.FromArgb(165, 191, 225);
		private static readonly Color AppointmentColor = Color.FromArgb(160, 190, 230);

		public NeedleRenderer()
		{
			HourColor = Color.FromArgb(21, 66, 139);
			HeaderColor = Color.FromArgb(21, 66, 139);
			HeaderColorOn = Color.FromArgb(214, 226, 244);
			HoursBackColor = Color.FromArgb(227, 239, 255);
			WeekendBackColor = Color.FromArgb(213, 228, 242);
		}

		public override void DrawHeader(Graphics g, Rectangle rect, DateTime date)
		{
			using (Brush back = new SolidBrush(HeaderColorOn))
			using (Pen line = new Pen(LineColor))
			{
				g.FillRectangle(back, rect);
				g.DrawRectangle(line, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			}
			// The longest form of the date that fits the column; today's is bold.
			using (Font font = new Font(Font, date == DateTime.Today ? FontStyle.Bold : FontStyle.Regular))
			using (Brush text = new SolidBrush(HeaderColor))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
			{
				// Tries the patterns from the longest down to the bare day number and keeps the
				// first one that fits with 2 pixels spare on each side. If none fits, the last
				// one, "%d", is drawn anyway and cut at the column edge.
				string label = date.ToString("%d");
				foreach (string pattern in new string[] { "D", "dddd d MMM", "ddd d", "%d" })
				{
					label = date.ToString(pattern);
					if (g.MeasureString(label, font).Width <= rect.Width - 4) { break; }
				}
				g.DrawString(label, font, text, rect, format);
			}
		}

		public override void DrawHourLabel(Graphics g, Rectangle rect, int hour)
		{
			using (Brush back = new SolidBrush(HoursBackColor))
			using (Brush text = new SolidBrush(HourColor))
			using (Pen line = new Pen(HourColor))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Far })
			{
				g.FillRectangle(back, rect);
				g.DrawLine(line, rect.Left + 4, rect.Bottom - 1, rect.Right - 4, rect.Bottom - 1);
				// Hour 7 reads "07:00", right-aligned 4 pixels from the edge and 2 pixels below
				// the top.
				g.DrawString(hour.ToString("00") + ":00", Font, text, new RectangleF(rect.X, rect.Y + 2, rect.Width - 4, rect.Height - 2), format);
			}
		}

		public override void DrawSlot(Graphics g, Rectangle rect, DateTime time, bool working, bool selected)
		{
			bool weekend = time.DayOfWeek == DayOfWeek.Saturday || time.DayOfWeek == DayOfWeek.Sunday;
			// Selection wins over weekend, and weekend over working hours: a selected Saturday
			// slot is SelectionColor, while an unselected Saturday slot is WeekendBackColor even
			// in working hours.
			Color color = selected ? SelectionColor : weekend ? WeekendBackColor : working ? WorkingColor : FreeColor;
			using (Brush back = new SolidBrush(color))
			using (Pen line = new Pen(LineColor))
			{
				g.FillRectangle(back, rect);
				// Whole hours get a solid line, half hours a dotted one.
				if (time.Minute == 0) { line.DashStyle = DashStyle.Dot; }
				g.DrawLine(line, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
				// Reset to solid so the slot's left edge is never dotted.
				line.DashStyle = DashStyle.Solid;
				g.DrawLine(line, rect.Left, rect.Top, rect.Left, rect.Bottom);
			}
		}

		public override void DrawAppointment(Graphics g, Rectangle rect, IAppointment appointment, bool selected)
		{
			// Boxes under 3 pixels in either direction are skipped, which also keeps a zero-size
			// rectangle away from the gradient brush.
			if (rect.Width < 3 || rect.Height < 3) { return; }
			// An appointment with no colour set has alpha 0 (the default of Color) and gets the
			// standard appointment blue.
			Color color = appointment.GradientBackColor.A == 0 ? AppointmentColor : appointment.GradientBackColor;
			using (Brush back = new LinearGradientBrush(rect, Color.White, color, LinearGradientMode.Horizontal))
			using (Pen border = new Pen(selected ? Color.FromArgb(0, 40, 120) : Color.FromArgb(93, 140, 201), selected ? 3 : 1))
			{
				g.FillRectangle(back, rect);
				// A 3-pixel pen is centred on its line, so the selected border moves 1 pixel
				// inward to stay inside the box.
				int inset = selected ? 1 : 0;
				g.DrawRectangle(border, rect.X + inset, rect.Y + inset, rect.Width - 1 - 2 * inset, rect.Height - 1 - 2 * inset);
			}
			int left = rect.X + 4;
			Image image = appointment.Image;
			if (image != null && image.Width > 0 && image.Height > 0)
			{
				// Natural size, shrunk only to fit the height or a third of the width.
				float scale = Math.Min(1f, Math.Min((rect.Height - 6) / (float)image.Height, rect.Width / 3f / image.Width));
				// With a 90x30 rect and a 32x32 image, scale is min(1, 24/32, 30/32) = 0.75,
				// giving a 24x24 image and text starting at rect.X + 30. A box 3 to 6 pixels high
				// gives a scale of 0 or less, so no image is drawn.
				if (scale > 0)
				{
					g.DrawImage(image, new Rectangle(rect.X + 3, rect.Y + 3, (int)(image.Width * scale), (int)(image.Height * scale)));
					left += (int)(image.Width * scale) + 2;
				}
			}
			using (StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisWord })
			{
				// Null text draws as empty; words that don't fit end in an ellipsis.
				g.DrawString(appointment.String ?? string.Empty, Font, Brushes.Black, new RectangleF(left, rect.Y + 3, rect.Right - left - 3, rect.Height - 5), format);
			}
		}
	}
}
