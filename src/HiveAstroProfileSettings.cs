using UnityEngine;

// The settings the hives' astro profiles are made with.
public static class HiveAstroProfileSettings
{
	// A random point on the sphere of the radius about the origin.
	public static Vector3 RandomWithinSphereSurface(float radius)
	{
		return Random.onUnitSphere * radius;
	}
}
