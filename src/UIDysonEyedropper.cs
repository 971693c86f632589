using System;
using UnityEngine;

// The eyedropper: a colour picked from the sphere is handed to its caller.
public static class UIDysonEyedropper
{
	public static void CreateEyedropper(UIDysonEditor editor, Action<Color> onPick)
	{
	}
}
