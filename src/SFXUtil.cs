using UnityEngine;

/// <summary>
/// Where a sound effect of an entity of the local factory plays: its place, its facing and the object it hangs on.
/// </summary>
public static class SFXUtil
{
	public static Vector3 GetEntitySfxPos(int entityId)
	{
		PlanetFactory factory = GameMain.localPlanet != null ? GameMain.localPlanet.factory : null;
		return (factory != null && entityId > 0 && entityId < factory.entityCursor) ? factory.entityPool[entityId].pos : Vector3.zero;
	}

	public static Vector3 GetEntitySfxDir(int entityId)
	{
		PlanetFactory factory = GameMain.localPlanet != null ? GameMain.localPlanet.factory : null;
		return (factory != null && entityId > 0 && entityId < factory.entityCursor) ? factory.entityPool[entityId].rot * Vector3.forward : Vector3.forward;
	}

	public static Transform GetEntitySfxRoot(int entityId)
	{
		return GameScene.scene != null ? GameScene.scene.transform : null;
	}
}
