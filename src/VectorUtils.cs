using UnityEngine;

/// <summary>
/// Parts of vectors: Take_Z takes the z out of a vector (it keeps x and y, z becomes 0); Take_XY takes a vector's
/// x and y (its part on the xy plane, z 0).
/// </summary>
public static class VectorUtils
{
	public static Vector3 Take_Z(Vector3 v)
	{
		return new Vector3(v.x, v.y, 0f);
	}

	public static Vector3 Take_XY(Vector3 v)
	{
		return new Vector3(v.x, v.y, 0f);
	}
}
