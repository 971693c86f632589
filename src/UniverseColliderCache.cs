using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The objects that the space colliders stand for, by collider, while they are attached.
/// </summary>
public static class UniverseColliderCache
{
	public static Dictionary<Collider, GameObject> attached = new Dictionary<Collider, GameObject>();

	public static void ColliderAttachEvent(Collider collider, GameObject obj)
	{
		UniverseColliderCache.attached[collider] = obj;
	}

	public static void ColliderDetachEvent(Collider collider)
	{
		UniverseColliderCache.attached.Remove(collider);
	}
}
