using UnityEngine;

// The colour the paint brush paints with.
public static class UIDEBrushTaskNode
{
	public static Color _paintingColor = Color.white;
}
