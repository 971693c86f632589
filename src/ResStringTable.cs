/// <summary>
/// Holds a constant zero and a mutable static int gf starting at 0.
/// </summary>
public static class ResStringTable
{
	public const int kZero = 0;

	public static int gf = 0;
}
