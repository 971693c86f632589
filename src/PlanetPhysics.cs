/*
 * Physics of the planet that the player is on. s_planet_vel is the universe velocity of that
 * planet's surface frame, which ship poses are measured against.
 */
using UnityEngine;

public class PlanetPhysics
{
	public static Vector3 s_planet_vel;
}
