// Ticks to seconds.
public static class PCTool
{
	public const float TickMul = 1f / 60f;
}
