using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.RibbonStyle
{
	/// <summary>
	/// A ribbon tab panel: the page-sized panel holding the ribbon groups, painted with a vertical
	/// gradient from BaseColor to BaseColorOn and its Caption at the top left in a small font.
	/// </summary>
	public class TabPanel : Panel
	{
		private Color baseColor = Color.FromArgb(215, 227, 242);
		private Color baseColorOn = Color.FromArgb(215, 227, 242);
		private string caption = string.Empty;
		internal int radius;
		internal ContentAlignment captionAlign = ContentAlignment.TopLeft;

		public TabPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			Opacity = 255;
			Speed = 1;
		}

		public Color BaseColor { get { return baseColor; } set { baseColor = value; Invalidate(true); } }
		public Color BaseColorOn { get { return baseColorOn; } set { baseColorOn = value; Invalidate(true); } }
		public string Caption { get { return caption; } set { caption = value ?? string.Empty; Invalidate(); } }
		public int Opacity { get; set; }
		public int Speed { get; set; }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			RibbonPaint.Panel(e.Graphics, ClientRectangle, baseColor, baseColorOn, radius);
			RibbonPaint.Caption(e.Graphics, caption, this, captionAlign);
		}
	}
}
