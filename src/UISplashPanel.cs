// The splash panel over the game view; the cameras lift their view while it shows.
public static class UISplashPanel
{
	public static bool active;
}
