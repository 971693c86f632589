using UnityEngine;

/// <summary>
/// A ray hit found on the CPU in float precision: the hit point, the unit outward normal there, the
/// distance and the kind of hit.
/// </summary>
public struct RCHCPU
{
	public Vector3 point;

	public Vector3 normal;

	public float distance;

	public int type;
}
