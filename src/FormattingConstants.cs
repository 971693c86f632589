// The formats of the charts' readings, and the string formatting the charts call.
public static class FormattingConstants
{
	// A reading and its unit: an average, and an average that rolls with delay.
	public const string aveg_stat_fmt = "{0}{1}";

	public const string rolling_stat_fmt = "~{0}{1}";

	public static string Format(this string format, object arg)
	{
		return string.Format(format, arg);
	}

	public static string FormatEx(this string format, object arg)
	{
		return string.Format(format, arg);
	}

	// Each key in the content replaced by the value.
	public static string FormatLines(this string content, string[] keys, string value)
	{
		foreach (string key in keys)
		{
			content = content.Replace(key, value);
		}
		return content;
	}
}
