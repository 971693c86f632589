/*
 * The removal tool's entry in the sandbox menu: its icon and tip.
 */
public static class SetBonusProto
{
	public static UnityEngine.Sprite icon;

	public static string tipTitle = "";

	public static string desc = "";
}
