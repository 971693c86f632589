/*
 * A double-precision quaternion that converts implicitly both ways with Unity's float Quaternion.
 * Widening from float is exact, but each conversion back to float rounds every component, so
 * precision beyond float is lost.
 */
using System;
using UnityEngine;

[Serializable]
public struct QuaternionLF
{
	public double x;

	public double y;

	public double z;

	public double w;

	public QuaternionLF(double x, double y, double z, double w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	public QuaternionLF(Quaternion q)
	{
		this.x = (double)q.x;
		this.y = (double)q.y;
		this.z = (double)q.z;
		this.w = (double)q.w;
	}

	public static QuaternionLF identity
	{
		get
		{
			// The no-turn rotation: zero vector part and w of 1.
			return new QuaternionLF(0.0, 0.0, 0.0, 1.0);
		}
	}

	public static implicit operator Quaternion(QuaternionLF q)
	{
		return new Quaternion((float)q.x, (float)q.y, (float)q.z, (float)q.w);
	}

	public static implicit operator QuaternionLF(Quaternion q)
	{
		return new QuaternionLF(q);
	}

	// The turn in float.
	public Quaternion ToF()
	{
		// Gives the same float quaternion as the implicit conversion.
		return new Quaternion((float)this.x, (float)this.y, (float)this.z, (float)this.w);
	}
}
