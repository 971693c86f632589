using UnityEngine;

// The modifier keys the editor's commands read.
public static class UICommander
{
	public static bool shiftDown
	{
		get { return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift); }
	}
}
