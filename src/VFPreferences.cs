// The player's view preferences.
public class VFPreferences
{
	public static VFPreferences inst = new VFPreferences();

	// How fast the map view rolls upright (a multiplier).
	public float mapViewRollSpeed = 1f;
}
