using UnityEngine;

/// <summary>
/// Parts of vectors: Take_Z takes the z out of a vector (it keeps x and y, z becomes 0).
/// </summary>
public static class VectorUtils
{
	public static Vector3 Take_Z(Vector3 v)
	{
		return new Vector3(v.x, v.y, 0f);
	}
}
