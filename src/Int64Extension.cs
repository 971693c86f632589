public static class Int64Extension
{
	// The value as an int, cut to its low 32 bits as a cast does.
	public static int ToInt(this long value)
	{
		return (int)value;
	}
}
