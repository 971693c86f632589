/*
 * Position in doubles with rotation in floats; dataLen 40 is three 8-byte values plus four 4-byte
 * values.
 */
using System;

[Serializable]
public struct PoseLF
{
	public double x;

	public double y;

	public double z;

	public float rx;

	public float ry;

	public float rz;

	public float rw;

	public const int dataLen = 40;
}
