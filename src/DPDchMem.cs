/// <summary>
/// LRMask returns the string it is given, whatever leading and tailing it receives.
/// </summary>
public static class DPDchMem
{
	public static string LEADING_NAME = string.Empty;

	public static string TAILING_NAME = string.Empty;

	public static string[] LTAuncover = new string[0];

	public static string LRMask(this string str, string leading, string tailing)
	{
		return str;
	}
}
