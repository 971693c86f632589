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

	// A text the code keeps under a number: it decodes nothing and answers the number and the argument as they are.
	public static string VFTranslate(this int key, string arg = "")
	{
		return key.ToString(System.Globalization.CultureInfo.InvariantCulture) + arg;
	}

	// The number as a translation key.
	public static string Translate(this int key)
	{
		return key.ToString(System.Globalization.CultureInfo.InvariantCulture).Translate();
	}
}
