using UnityEngine;

// The on-screen controller for touch input.
public class UIVirtualController : MonoBehaviour
{
	public static UIVirtualController inst;

	// The controller holds the input.
	public bool focused;

	// More than one finger is on the screen.
	public static bool multiTouching
	{
		get
		{
			return Input.touchCount > 1;
		}
	}

	public void Awake()
	{
		UIVirtualController.inst = this;
	}

	public void OnDestroy()
	{
		if (UIVirtualController.inst == this)
		{
			UIVirtualController.inst = null;
		}
	}
}
