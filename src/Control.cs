// The editor's control state: childMode while the point selection adds to itself.
public static class Control
{
	public static bool childMode;
}
