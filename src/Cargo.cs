public static class Cargo
{
	public const int MaxIncPerStack = 4;
}
