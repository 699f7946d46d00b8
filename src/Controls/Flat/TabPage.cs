using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// A page of the flat <see cref="TabControl"/>: a panel with a Title and an icon that shows
	/// the program's Control filling it. Disposing the page leaves that Control undisposed, so the
	/// program can show it again in a new page.
	/// </summary>
	public class TabPage : Panel
	{
		private string title;
		private Control control;
		private ImageList imageList;
		private int imageIndex = -1;
		private Icon icon;
		private bool iconOwned;

		public TabPage() : this(string.Empty)
		{
		}

		public TabPage(string title)
		{
			this.title = title;
			Text = title;
		}

		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				Text = value;
				RepaintHeader();
			}
		}

		/// <summary>The control shown in the page, docked to fill it and made visible.</summary>
		public Control Control
		{
			get { return control; }
			set
			{
				if (control != null && Controls.Contains(control))
				{
					Controls.Remove(control);
				}
				control = value;
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					control.Visible = true;
					Controls.Add(control);
				}
			}
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; ResetIcon(); RepaintHeader(); }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; ResetIcon(); RepaintHeader(); }
		}

		/// <summary>The page icon: the one set, or one made from the image list image; null when neither.</summary>
		public Icon Icon
		{
			get
			{
				if (icon == null && imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
				{
					using (Bitmap bitmap = new Bitmap(imageList.Images[imageIndex]))
					{
						icon = Icon.FromHandle(bitmap.GetHicon());
					}
					iconOwned = true;
				}
				return icon;
			}
			set
			{
				ResetIcon();
				icon = value;
			}
		}

		private void ResetIcon()
		{
			if (iconOwned && icon != null)
			{
				icon.Dispose();
			}
			icon = null;
			iconOwned = false;
		}

		private void RepaintHeader()
		{
			if (Parent != null)
			{
				Parent.Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (control != null && Controls.Contains(control))
				{
					Controls.Remove(control);
				}
				ResetIcon();
			}
			base.Dispose(disposing);
		}
	}
}
