/*
 * Physics of the planet that the player is on. s_planet_vel is the universe velocity of that
 * planet's surface frame, which ship poses are measured against.
 */
using UnityEngine;

public class PlanetPhysics
{
	public static Vector3 s_planet_vel;

	// The planet these physics are of, and its place in the universe.
	public PlanetData planet;

	// How many colliders of the planet are in the physics scene now.
	public int colliderCount;

	// The direction of the planet's pull at the universe position uPos (toward its centre, one long); dist is the way from the centre to uPos.
	public VectorLF3 GetGForceAccurate(VectorLF3 uPos, out VectorLF3 dist)
	{
		dist = uPos - this.planet.uPosition;
		return -dist.normalized;
	}

	public VectorLF3 uPosition
	{
		get { return this.planet.uPosition; }
	}
}
