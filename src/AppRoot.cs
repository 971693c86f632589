using System.Collections.Generic;
using UnityEngine;

public class AppRoot
{
	// The game objects bound for script access, each once.
	public static List<GameObject> luaBinds = new List<GameObject>();

	public static void AddLuaBind(GameObject go)
	{
		if (go != null && !AppRoot.luaBinds.Contains(go))
		{
			AppRoot.luaBinds.Add(go);
		}
	}
}
