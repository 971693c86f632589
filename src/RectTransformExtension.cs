/*
 * Helpers for the components of UI objects.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class RectTransformExtension
{
	// The T on the component's object, added there when it has none.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static T GetOrAddComponent<T>(this Component component) where T : Component
	{
		T t = component.GetComponent<T>();
		if (t == null)
		{
			t = component.gameObject.AddComponent<T>();
		}
		return t;
	}
}
