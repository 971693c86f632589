using UnityEngine;

/// <summary>
/// Reads an object's identity: the component of the kind asked that the object carries (null: none).
/// </summary>
public static class VFId
{
	public static T Parse<T>(GameObject obj) where T : Component
	{
		return obj.GetComponent<T>();
	}
}
