/*
 * Formats a Color as "#RRGGBBAA"; for example, Color.red gives "#FF0000FF".
 */
using UnityEngine;

public static class MechaEditorUI
{
	public static string ColorToUIString(Color color)
	{
		return "#" + ColorUtility.ToHtmlStringRGBA(color);
	}
}
