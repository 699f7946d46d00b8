using System.Drawing;

namespace needle.UI.Controls.RibbonStyle
{
	/// <summary>
	/// A group panel of the ribbon: a rounded panel with a vertical gradient from BaseColor to
	/// BaseColorOn and its Caption centred along the bottom in a small font.
	/// </summary>
	public class RibbonPanel : TabPanel
	{
		public RibbonPanel()
		{
			radius = 4;
			captionAlign = ContentAlignment.BottomCenter;
		}
	}
}
