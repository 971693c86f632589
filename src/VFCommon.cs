using UnityEngine;

/// <summary>
/// Places things on a planet's ground. The ground of the build's planets has no height under a point
/// of the actor (no terrain is read): a point stands where it is, raised by the altitude along itself.
/// </summary>
public static class VFCommon
{
	public static VectorLF3 AlignGround(VectorLF3 uPos, Vector3 localPos, double altitude, PlanetData planet)
	{
		bool positionChanged;
		return VFCommon.AlignGround(uPos, localPos, altitude, out positionChanged);
	}

	public static VectorLF3 AlignGround(VectorLF3 uPos, Vector3 localPos, double altitude, out bool positionChanged)
	{
		VectorLF3 pos = localPos;
		positionChanged = altitude != 0.0;
		if (positionChanged && pos.magnitude > 0.0)
		{
			pos += pos.normalized * altitude;
		}
		return pos;
	}

	// The rotation that stands a thing upright on the ground whose normal is given (its up turned onto the normal).
	public static Quaternion AlignGroundNoFall(Vector3 position, VectorLF3 uPos, double altitude, VectorLF3 groundNormal)
	{
		if (groundNormal.magnitude <= 0.0)
		{
			return Quaternion.identity;
		}
		return Quaternion.FromToRotation(Vector3.up, (Vector3)groundNormal.normalized);
	}
}
