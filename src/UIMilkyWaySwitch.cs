public class UIMilkyWaySwitch
{
	// The milky way view is popping up or back.
	public static bool s_IsPopping;
}
