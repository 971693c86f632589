/*
 * Static maths helpers on the engine's float types and the universe's double vectors: inverse
 * quaternion rotation (in float and in double) and a timed linear fade.
 */
using UnityEngine;

public static class Maths
{
	/// <summary>
	/// Rotates v by the inverse of the unit quaternion q (q^-1 * v).
	/// </summary>
	public static Vector3 QInvRotate(Quaternion q, Vector3 v)
	{
		float num = -q.x;
		float num2 = -q.y;
		float num3 = -q.z;
		float w = q.w;
		float num4 = 2f * (num2 * v.z - num3 * v.y);
		float num5 = 2f * (num3 * v.x - num * v.z);
		float num6 = 2f * (num * v.y - num2 * v.x);
		return new Vector3(v.x + w * num4 + (num2 * num6 - num3 * num5), v.y + w * num5 + (num3 * num4 - num * num6), v.z + w * num6 + (num * num5 - num2 * num4));
	}

	/// <summary>
	/// Rotates v by the inverse of the unit quaternion q, in double.
	/// </summary>
	public static VectorLF3 QInvRotateLF(Quaternion q, VectorLF3 v)
	{
		return VectorLF3.Rotate(new Quaternion(-q.x, -q.y, -q.z, q.w), v);
	}

	/// <summary>
	/// The position rpos seen from a frame at upos turned by q: (rpos - upos) rotated by q^-1, the
	/// difference taken in double so that large universe coordinates cancel first.
	/// </summary>
	public static VectorLF3 QInvRotateLF(Quaternion q, VectorLF3 upos, VectorLF3 rpos)
	{
		return Maths.QInvRotateLF(q, rpos - upos);
	}

	/// <summary>
	/// Moves current linearly toward target so that a whole fade from 0 to 1 takes duration
	/// seconds; dt is the time step. A duration of zero or less jumps to target.
	/// </summary>
	public static float Lerpable(float current, float target, float duration, float dt)
	{
		if (duration <= 0f)
		{
			return target;
		}
		return Mathf.MoveTowards(current, target, dt / duration);
	}

	// The smallest whole number whose square is at least n (0 for n <= 0).
	public static long SqrtRoundUp(long n)
	{
		if (n <= 0L)
		{
			return 0L;
		}
		long r = (long)System.Math.Sqrt((double)n);
		while (r * r > n)
		{
			r--;
		}
		while (r * r < n)
		{
			r++;
		}
		return r;
	}

	// How far the pivot's direction is from the planet's on the unit sphere: their angle as a share of a half turn
	// (0: the same direction, towards 1: opposite), kept below 1.
	public static double SphericalRadiusOnQuadGrid(Vector3 pivotDir, double longitude, Vector3 planetDir, float latitude)
	{
		return System.Math.Min(Vector3.Angle(pivotDir, planetDir) / 180.0, 0.999);
	}

	// The rotation that stands on the sphere at the position (up away from the centre), turned by the angle in
	// degrees about that up.
	public static Quaternion SphericalRotation(Vector3 pos, float angle)
	{
		return Quaternion.FromToRotation(Vector3.up, pos.normalized) * Quaternion.AngleAxis(angle, Vector3.up);
	}

	// Rotates v by the unit quaternion q, in double.
	public static VectorLF3 QRotateLF(Quaternion q, VectorLF3 v)
	{
		return VectorLF3.Rotate(q, v);
	}

	// The product a * b: b's turn, then a's.
	public static Quaternion QMultiply(Quaternion a, Quaternion b)
	{
		return a * b;
	}

	// The inverse turn of the unit quaternion q.
	public static Quaternion QInverse(Quaternion q)
	{
		return new Quaternion(-q.x, -q.y, -q.z, q.w);
	}

	// The vector at the same heading with the given length, in double.
	public static VectorLF3 NormalizeTo(VectorLF3 v, double length)
	{
		return v.normalized * length;
	}

	// From a to b as t goes from 0 to 1, easing in and out (t clamped).
	public static float SmoothStep(float a, float b, float t)
	{
		return Mathf.SmoothStep(a, b, t);
	}
}
