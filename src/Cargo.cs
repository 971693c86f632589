/// <summary>
/// Holds MaxIncPerStack, fixed at 4, and a shared incTableMilli array, null until assigned.
/// </summary>
public struct Cargo
{
	public const int MaxIncPerStack = 4;

	public static int[] incTableMilli;
}
