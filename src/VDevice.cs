// The generation of the game data the UI shows: an entry bound in another generation is stale.
public static class VDevice
{
	public static int generation;
}
