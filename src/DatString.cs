using System.Globalization;

// A number as the editor's panels print it after the ### marker.
public static class DatString
{
	public static string ToDatString(this int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}
}
