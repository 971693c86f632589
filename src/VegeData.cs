/*
 * One plant, rock or ice block on a planet's surface.
 */
using UnityEngine;

public struct VegeData
{
	public int id;

	public EVegeType type;

	public Vector3 pos;

	public Quaternion rot;

	public float scl;
}
