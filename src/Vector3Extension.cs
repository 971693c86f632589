/*
 * Text forms of engine vectors for the info texts.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Vector3Extension
{
	// A direction as two angles in degrees: its heading around the y axis (0 along +z, 90 along +x)
	// and its elevation above the xz plane, e.g. "90.0°, 0.0°" for +x.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string AngleRepr(this Vector3 v)
	{
		float magnitude = v.magnitude;
		if (magnitude < 1E-06f)
		{
			return "0.0°, 0.0°";
		}
		float heading = Mathf.Atan2(v.x, v.z) * 57.29578f;
		if (heading < 0f)
		{
			heading += 360f;
		}
		float elevation = Mathf.Asin(Mathf.Clamp(v.y / magnitude, -1f, 1f)) * 57.29578f;
		return heading.ToString("0.0") + "°, " + elevation.ToString("0.0") + "°";
	}

	// The direction in the plane normal to this one that is nearest the given one (any such direction where
	// the two are parallel), unit length.
	public static Vector3 Any(this Vector3 normal, Vector3 dir)
	{
		Vector3 v = Vector3.ProjectOnPlane(dir, normal);
		if (v.sqrMagnitude < 1E-12f)
		{
			v = Vector3.ProjectOnPlane((Mathf.Abs(normal.y) < 0.9f) ? Vector3.up : Vector3.right, normal);
		}
		return v.normalized;
	}

	// The vector's x and y as the two values a shader buffer takes.
	public static Vector2 ToVec2buf(this Vector3 v)
	{
		return new Vector2(v.x, v.y);
	}

	// The rotation that turns the z axis to the direction.
	public static Quaternion ZToFrom(this Vector3 v)
	{
		return Quaternion.FromToRotation(Vector3.forward, v);
	}

	// The universe position seen from the astro: its place about the astro's position, turned back by its rotation.
	public static Vector3 Local(this Vector3 v, AstroPose pose)
	{
		return Maths.QInvRotateLF(pose.uRot, pose.uPos, v);
	}
}
