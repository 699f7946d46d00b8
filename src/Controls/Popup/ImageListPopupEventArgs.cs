using System;
using System.Drawing;

namespace needle.UI.Controls
{
	/// <summary>
	/// The image picked in an ImageListPopup: its index, or -1 and no image when it was closed
	/// without a pick.
	/// </summary>
	public class ImageListPopupEventArgs : EventArgs
	{
		readonly int _selectedItem;
		readonly Image _selectedImage;

		public ImageListPopupEventArgs(int selectedItem, Image selectedImage)
		{
			_selectedItem = selectedItem;
			_selectedImage = selectedImage;
		}

		public int SelectedItem
		{
			get { return _selectedItem; }
		}

		public Image SelectedImage
		{
			get { return _selectedImage; }
		}
	}

	/// <summary>
	/// Handles ImageListPopup.ItemClick.
	/// </summary>
	public delegate void ImageListPopupEventHandler(object sender, ImageListPopupEventArgs e);
}
