namespace needle.Properties
{
	using System.Drawing;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Strongly-typed access to the images of Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("needle.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		private static Bitmap Image(string name)
		{
			return (Bitmap)ResourceManager.GetObject(name, Culture);
		}

		internal static Bitmap alarm { get { return Image("alarm"); } }
		internal static Bitmap user3 { get { return Image("user3"); } }
		internal static Bitmap date2 { get { return Image("date2"); } }
		internal static Bitmap reload { get { return Image("reload"); } }
		internal static Bitmap B_click { get { return Image("B_click"); } }
		internal static Bitmap B_on { get { return Image("B_on"); } }
	}
}
