/*
 * Object id, type, position, rotation and a Vector4 scale; dataLen 52 counts thirteen four-byte
 * values.
 */
using UnityEngine;

public struct MiniBlock
{
	public int objectId;

	public int type;

	public Vector3 position;

	public Quaternion rotation;

	public Vector4 scale;

	public const int dataLen = 52;
}
