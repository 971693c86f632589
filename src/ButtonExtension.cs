using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class ButtonExtension
{
	// The buttons that were clicked once and wait for the click that confirms.
	private static HashSet<Button> tempStateButtons = new HashSet<Button>();

	// The T on the component's object, added there when it has none.
	public static T EnsureComponent<T>(this Component component) where T : Component
	{
		T t = component.GetComponent<T>();
		if (t == null)
		{
			t = component.gameObject.AddComponent<T>();
		}
		return t;
	}

	// True when the button was already waiting for the confirming click (it then stops waiting);
	// otherwise the button starts waiting and this is false.
	public static bool TestTempState(this Button button)
	{
		if (ButtonExtension.tempStateButtons.Remove(button))
		{
			return true;
		}
		ButtonExtension.tempStateButtons.Add(button);
		return false;
	}

	public static void SetStateNormal(this Button button)
	{
		ButtonExtension.tempStateButtons.Remove(button);
	}
}
