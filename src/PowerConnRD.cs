/*
 * A net id and two points; dataLen 28 counts seven four-byte fields.
 */
using UnityEngine;

public struct PowerConnRD
{
	public uint netId;

	public float x0;

	public float y0;

	public float z0;

	public float x1;

	public float y1;

	public float z1;

	public const int dataLen = 28;
}
