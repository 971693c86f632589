// The time renderer of the advanced render mode: its timing and the timing it aims at.
public static class TimeRenderer
{
	public static float timing;

	public static float timingTarget;
}
