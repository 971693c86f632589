// What the next game started or loaded is set up with.
public static class DspProfile
{
	public static int NextGameIdForRandom;

	// The lumen stones the next game adds to its save.
	public static int NextGameSaveAddtional;

	public static EGoalLevel NextGameGoalLevel;
}
