// The environment switches of the build.
public static class ENV
{
	// The distance the starmap measures with: Manhattan when set.
	public static bool Manhattan;
}
