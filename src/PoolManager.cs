using UnityEngine;

// The scene objects that sounds borrow: a released object goes (nothing in the build takes one back from a pool).
public static class PoolManager
{
	public static void Release(GameObject obj)
	{
		Object.Destroy(obj);
	}
}
