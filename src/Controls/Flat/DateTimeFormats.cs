namespace needle.UI.Controls.Flat.Utilities
{
	/// <summary>
	/// How a flat control formats dates and times.
	/// </summary>
	public enum DateTimeFormats
	{
		CurrentCulture,
		ShortDate,
		LongDate
	}
}
