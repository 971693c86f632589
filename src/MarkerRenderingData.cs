/*
 * Seven marker fields totalling 48 bytes (4+4+12+16+4+4+4), equal to dataLen.
 */
using UnityEngine;

public struct MarkerRenderingData
{
	public const int dataLen = 48;

	public int gid;

	public int astroId;

	public Vector3 pos;

	public Quaternion rot;

	public float height;

	public float power;

	public int color;
}
