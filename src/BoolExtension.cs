/// <summary>
/// Maps a bool to an int: 1 when true, 0 when false.
/// </summary>
public static class BoolExtension
{
	public static int ToInt(this bool b)
	{
		return b ? 1 : 0;
	}
}
