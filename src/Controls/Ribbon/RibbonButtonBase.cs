using System;
using System.Windows.Forms;

namespace needle.UI.Controls.RibbonStyle
{
	/// <summary>
	/// A ribbon button that follows the mouse: hot while it is over it, down while the left button
	/// is pressed on it, repainting at each change.
	/// </summary>
	public abstract class RibbonButtonBase : Button
	{
		protected bool hot;
		protected bool down;

		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			down = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			down = false;
			Invalidate();
			base.OnMouseUp(e);
		}
	}
}
