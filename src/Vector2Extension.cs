/*
 * Returns a copy of the vector with y replaced; the caller's vector stays unchanged.
 */
using UnityEngine;

public static class Vector2Extension
{
	public static Vector2 WithY(this Vector2 v, float y)
	{
		v.y = y;
		return v;
	}
}
