/*
 * An integer 3D point that converts to and from Unity's Vector3 implicitly.
 */
using System;
using UnityEngine;

[Serializable]
public struct IntVector3
{
	public int x;
	public int y;
	public int z;

	public IntVector3(int x, int y, int z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public Vector3 GetCenterF()
	{
		// The middle of the unit cell whose low corner is this point: (2,3,4) gives (2.5,3.5,4.5).
		return new Vector3(this.x + 0.5f, this.y + 0.5f, this.z + 0.5f);
	}

	public static implicit operator IntVector3(Vector3 v)
	{
		// Each axis rounds to the nearest integer, and Mathf.RoundToInt sends halves to the even
		// one, so 2.5 becomes 2.
		return new IntVector3(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.y), Mathf.RoundToInt(v.z));
	}

	public static implicit operator Vector3(IntVector3 v)
	{
		return new Vector3(v.x, v.y, v.z);
	}
}
