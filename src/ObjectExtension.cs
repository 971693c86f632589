public static class ObjectExtension
{
	// The value (a number a determinator keeps with its goal) as a double.
	public static double ToDouble(this object o)
	{
		return System.Convert.ToDouble(o);
	}
}
