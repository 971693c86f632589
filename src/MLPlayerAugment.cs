using UnityEngine;

// The player's surroundings as the mecha's physics take them: the gravity where the player is.
public static class MLPlayerAugment
{
	// The pull of the player's local planet at the universe position uPos: toward its centre, as strong as its surface gravity (none in space).
	public static void SetEnvironment(VectorLF3 uPos, out Vector3 localGravity, out VectorLF3 universalGravity)
	{
		universalGravity = VectorLF3.zero;
		PlanetData planet = Shortcut.localPlanet;
		if (planet != null && planet.runtimeLODLevel < EPlanetRuntimeLODLevel.FarLod)
		{
			universalGravity = (planet.uPosition - uPos).normalized * planet.gravity;
		}
		localGravity = (Vector3)universalGravity;
	}
}
