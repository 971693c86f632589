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

	public VectorLF3 uPosition
	{
		get { return this.planet.uPosition; }
	}
}
