/*
 * The cursor tools' entry in the sandbox menu: its icon.
 */
public static class UXAssemblerProto
{
	public static UnityEngine.Sprite icon;
}
