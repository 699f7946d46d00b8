using System;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A flat control that follows its Style: setting the style, or a change of its colours, calls
	/// OnStyleChanged, which repaints unless the control does more.
	/// </summary>
	public abstract class FlatControl : Control
	{
		private StyleGuide style;

		public StyleGuide Style
		{
			get { return style; }
			set
			{
				style = StyleGuide.Follow(style, value, FollowStyle);
				OnStyleChanged();
			}
		}

		private void FollowStyle(object sender, EventArgs e)
		{
			OnStyleChanged();
		}

		protected virtual void OnStyleChanged()
		{
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				style = StyleGuide.Follow(style, null, FollowStyle);
			}
			base.Dispose(disposing);
		}
	}
}
