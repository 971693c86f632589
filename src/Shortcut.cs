using UnityEngine;

// Short ways to the parts of the game the player controller reads every tick.
public static class Shortcut
{
	// The planet the player is on (the game's local planet).
	public static PlanetData localPlanet
	{
		get
		{
			return GameMain.localPlanet;
		}
	}

	// The planet the player is near without standing on it, none when no planet is near.
	public static PlanetData nearPlanet;

	// The universe's forward direction, the reference the player's rotation is measured against.
	public static VectorLF3 forward_ref37 = new VectorLF3(0.0, 0.0, 1.0);

	// The direction of the gravity of the local and the near planet where the player is.
	public static Vector3 local_playerGravityDir;

	public static Vector3 near_playerGravityDir;

	// The sphere that draws the player in (and gives it its gravity) while the player is inside it, none when there is none.
	public static SphereAbsorber sphereAbsorbM;
}
