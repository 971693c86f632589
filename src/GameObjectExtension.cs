using UnityEngine;

public static class GameObjectExtension
{
	// Sets the object's activity where it differs.
	public static void SetActiveEx(this GameObject go, bool active)
	{
		if (go.activeSelf != active)
		{
			go.SetActive(active);
		}
	}
}
