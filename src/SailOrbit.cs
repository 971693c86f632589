/*
 * Data of one sail orbit: radius, orientation, sail count and enabled flag.
 */
using UnityEngine;

public struct SailOrbit
{
	public int id;

	public float radius;

	public Quaternion rotation;

	public Vector3 up;

	public int count;

	public bool enabled;
}
