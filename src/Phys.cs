/*
 * Answers ray and distance queries against simple shapes in float and double precision. The sphere
 * tests project the center onto the ray and report the nearest surface point ahead of the origin
 * within length, or the exit point when the origin is inside. With an out parameter they also fill
 * the hit point and the unit outward normal. RayCastCapsule wraps RayCastCapsuleInternal, which
 * solves a quadratic against the capsule axis and returns an integer code. All ray tests assume
 * dir is unit length.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Phys
{
	public const float kFloatEpsilon = 1.1920929E-07f;

	public const float kSurfaceOffset = 10f;

	public static float[] tmps;

	/// <summary>
	/// Sets t to the clamped position along p0–p1 (0 at p0, 1 at p1). For p0=(0,0,0), p1=(2,0,0)
	/// and point=(3,1,0), the ratio 6/4=1.5 clamps to 1, the closest point is (2,0,0) and the
	/// result is 2.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float DistancePointSegmentSquared(Vector3 point, Vector3 p0, Vector3 p1, out float t)
	{
		Vector3 vector;
		Vector3 p;
		p = point - p0;
		vector = p1 - p0;
		float num = Vector3.Dot(p, vector);
		float sqrMagnitude = vector.sqrMagnitude;
		// A zero-length segment would divide by zero, so t is forced to 0 and the distance is
		// measured to p0.
		if (sqrMagnitude != 0f)
		{
			num = Mathf.Clamp01(num / sqrMagnitude);
		}
		else
		{
			num = 0f;
		}
		t = num;
		return Vector3.SqrMagnitude(p0 + vector * num - point);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphere(Vector3 origin, Vector3 dir, float length, Vector3 center, float radius, out RCHCPU rch)
	{
		rch = default(RCHCPU);
		return Phys.RayCastSphere(ref origin, ref dir, length, ref center, radius, out rch);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphere(ref Vector3 origin, ref Vector3 dir, float length, ref Vector3 center, float radius, out RCHCPU rch)
	{
		rch = default(RCHCPU);
		rch.type = 0;
		Vector3 vector = center - origin;
		// num is the distance along dir to the center's projection and num2 the squared distance
		// from the center to the ray's line.
		float num = Vector3.Dot(vector, dir);
		float num2 = vector.sqrMagnitude - num * num;
		float num3 = radius * radius;
		if (num2 > num3)
		{
			return false;
		}
		float num4 = (float)Math.Sqrt((double)(num3 - num2));
		// These are the entry and exit distances. With origin at zero, dir (1,0,0), center (5,0,0)
		// and radius 1, they are 4 and 6, giving a hit at (4,0,0) with normal (-1,0,0) when length
		// is at least 4.
		float num5 = num - num4;
		float num6 = num + num4;
		// An exit behind the origin means the whole sphere lies behind the ray.
		if (num6 < 0f)
		{
			return false;
		}
		if (num5 > length)
		{
			return false;
		}
		// An origin inside the sphere gives a negative entry distance, so the exit point is used.
		Vector3 point = origin + dir * ((num5 < 0f) ? num6 : num5);
		rch.normal = point - center;
		float num7 = 1f / radius;
		rch.normal = rch.normal * num7;
		rch.point = point;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphere(Vector3 origin, Vector3 dir, float length, Vector3 center, float radius)
	{
		RCHCPU rch = default(RCHCPU);
		rch.type = 0;
		Vector3 vector = center - origin;
		float num = Vector3.Dot(vector, dir);
		float num2 = vector.sqrMagnitude - num * num;
		float num3 = radius * radius;
		if (num2 > num3)
		{
			return false;
		}
		float num4 = (float)Math.Sqrt((double)(num3 - num2));
		float num5 = num - num4;
		float num6 = num + num4;
		if (num6 < 0f)
		{
			return false;
		}
		if (num5 > length)
		{
			return false;
		}
		Vector3 point = origin + dir * ((num5 < 0f) ? num6 : num5);
		rch.normal = point - center;
		float num7 = 1f / radius;
		rch.normal = rch.normal * num7;
		rch.point = point;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphere(ref Vector3 origin, ref Vector3 dir, float length, ref Vector3 center, float radius)
	{
		RCHCPU rch = default(RCHCPU);
		rch.type = 0;
		rch.normal = center - origin;
		float num = Vector3.Dot(rch.normal, dir);
		float num2 = rch.normal.sqrMagnitude - num * num;
		float num3 = radius * radius;
		if (num2 > num3)
		{
			return false;
		}
		float num4 = (float)Math.Sqrt((double)(num3 - num2));
		float num5 = num - num4;
		float num6 = num + num4;
		if (num6 < 0f)
		{
			return false;
		}
		if (num5 > length)
		{
			return false;
		}
		rch.point = origin + dir * ((num5 < 0f) ? num6 : num5);
		rch.normal = rch.point - center;
		float num7 = 1f / radius;
		rch.normal = rch.normal * num7;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphereLF(VectorLF3 origin, VectorLF3 dir, double length, VectorLF3 center, double radius, out RCHCPULF rch)
	{
		rch = default(RCHCPULF);
		return Phys.RayCastSphereLF(ref origin, ref dir, length, ref center, radius, out rch);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphereLF(ref VectorLF3 origin, ref VectorLF3 dir, double length, ref VectorLF3 center, double radius, out RCHCPULF rch)
	{
		rch = default(RCHCPULF);
		rch.type = 0;
		VectorLF3 vectorLF = center - origin;
		double num = VectorLF3.Dot(vectorLF, dir);
		double num2 = vectorLF.sqrMagnitude - num * num;
		double num3 = radius * radius;
		if (num2 > num3)
		{
			return false;
		}
		double num4 = Math.Sqrt(num3 - num2);
		double num5 = num - num4;
		double num6 = num + num4;
		if (num6 < 0.0)
		{
			return false;
		}
		if (num5 > length)
		{
			return false;
		}
		VectorLF3 point = origin + dir * ((num5 < 0.0) ? num6 : num5);
		rch.normal = point - center;
		double num7 = (float)(1.0 / radius);
		rch.normal = rch.normal * num7;
		rch.point = point;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastSphereLF(ref VectorLF3 origin, ref VectorLF3 dir, double length, ref VectorLF3 center, double radius)
	{
		RCHCPULF rch = default(RCHCPULF);
		rch.type = 0;
		rch.normal = center - origin;
		double num = VectorLF3.Dot(rch.normal, dir);
		double num2 = rch.normal.sqrMagnitude - num * num;
		double num3 = radius * radius;
		if (num2 > num3)
		{
			return false;
		}
		double num4 = Math.Sqrt(num3 - num2);
		double num5 = num - num4;
		double num6 = num + num4;
		if (num6 < 0.0)
		{
			return false;
		}
		if (num5 > length)
		{
			return false;
		}
		rch.point = origin + dir * ((num5 < 0.0) ? num6 : num5);
		rch.normal = rch.point - center;
		double num7 = (float)(1.0 / radius);
		rch.normal = rch.normal * num7;
		return true;
	}

	/// <summary>
	/// Returns true only for code 1 from RayCastCapsuleInternal; codes 0 and 2 both give false.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool RayCastCapsule(Vector3 origin, Vector3 dir, float length, Vector3 capsuleA, Vector3 capsuleB, float radius, out RCHCPU rch)
	{
		rch = default(RCHCPU);
		rch.type = 0;
		rch.distance = length * length;
		switch (Phys.RayCastCapsuleInternal(origin, dir, capsuleA, capsuleB, radius))
		{
		default:
			return false;
		case 1:
			break;
		}
		return true;
	}

	/// <summary>
	/// Builds the quadratic for the ray against the infinite cylinder around p0–p1, with num6, num9
	/// and num8 as its a, half-b and c terms after the axial part is removed. A negative
	/// discriminant returns 0. Otherwise the nearer root num12 decides code 1, and the farther root
	/// num14 is examined only after code 1 is set.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int RayCastCapsuleInternal(Vector3 origin, Vector3 dir, Vector3 p0, Vector3 p1, float radius)
	{
		Vector3 vector = default(Vector3);
		Vector3 vector2;
		Vector3 vector3;
		Vector3 v;
		Vector3 vector4;
		vector4 = p1 - p0;
		vector3 = origin - p0;
		float num = Vector3.Dot(vector4, vector4);
		float num2 = Vector3.Dot(vector4, dir);
		float num3 = Vector3.Dot(vector4, vector3);
		float num4 = Vector3.Dot(vector3, dir);
		float num5 = Vector3.Dot(vector3, vector3);
		float num6 = 1f - num2 * num2 / num;
		float num7 = 0f;
		float num8 = num5 - num3 * num3 / num - radius * radius;
		float num9 = num4 - num2 * num3 / num;
		float num10 = num9 * num9 - num6 * num8;
		if (num10 < 0f)
		{
			return 0;
		}
		float num11 = (float)Math.Sqrt((double)num10);
		int result = 0;
		float num12 = (0f - num9 - num11) / num6;
		if (num12 > num7)
		{
			vector2 = dir * num12;
			vector += vector2;
			float num13 = num2 * num12 / num;
			v = vector4 * num13;
			vector = vector - v;
			float magnitude = vector.magnitude;
			if ((0f <= magnitude && magnitude <= 0f + radius) || num13 < 0f || num13 > 1f)
			{
				result = 1;
			}
		}
		if (num2 * num12 / num - 0.03f <= 0f && result != 0)
		{
			float num14 = (0f - num9 + num11) / num6;
			if (num14 > num7)
			{
				vector2 = dir * num14;
				vector += vector2;
				float num15 = num2 * num14 / num;
				v = vector4 * num15;
				vector = vector - v;
				float magnitude2 = vector.magnitude;
				if ((0f <= magnitude2 && magnitude2 <= 0f + radius) || num15 < 0f || num15 > 1f)
				{
					return 2;
				}
			}
		}
		return result;
	}
}
