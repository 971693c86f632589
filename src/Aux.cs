using UnityEngine;

public static class Aux
{
	public static Quaternion QInverse(Quaternion q)
	{
		return Quaternion.Inverse(q);
	}

	// Whether the point lies inside the sphere. hitPoint is where the ray from the centre through the point
	// leaves the sphere; ratio is the point's distance from the centre over the radius.
	public static bool RadiusSphere(Vector3 center, float radius, Vector3 point, out Vector3 hitPoint, out float ratio)
	{
		Vector3 offset = point - center;
		float distance = offset.magnitude;
		Vector3 direction = (distance > 0f) ? (offset / distance) : Vector3.up;
		hitPoint = center + direction * radius;
		if (radius <= 0f)
		{
			ratio = 0f;
			return false;
		}
		ratio = distance / radius;
		return distance < radius;
	}
}
