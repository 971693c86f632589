public static class Cargo
{
	public const int MaxIncPerStack = 4;

	public static int[] incTableMilli;
}
