public static class ParseTool
{
	/// <summary>
	/// Keeps count bits of value starting at bit start, as an int: (value >> start) masked to count
	/// bits. For example value 0x3004, start 2 and count 12 give 0xC01.
	/// </summary>
	public static int TranslateIntKeep(long value, uint start, uint count)
	{
		long mask = (count >= 63U) ? -1L : ((1L << (int)count) - 1L);
		return (int)((value >> (int)start) & mask);
	}
}
