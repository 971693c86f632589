public static class Int32Extension
{
	// The number written with four digits at the least.
	public static string Tom0000(this int value)
	{
		return value.ToString("0000");
	}

	// The number written in full, without group separators.
	public static string ToGroupStringNoComma(this int value)
	{
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
