using System;

// The console's window: the Dyson sphere and layer zone it works on, and the bonus-console
// event. Nothing in the game opens the console, sets these or raises the event (plain fields).
public static class WindowController
{
	public static ManualBehaviour _win;

	public static DysonSphere newDysonSphere;

	public static int selectedZoneId;

	public static Action<int, int, int, int, int> dBonusConsole;
}
