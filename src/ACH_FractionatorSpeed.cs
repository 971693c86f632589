/*
 * Counts built fractionators: NotifyOnBuild looks up the planet's factory entity and bumps
 * runtimeData.factoryCount when it has one.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_FractionatorSpeed : AchievementDeterminator
{
	public AchievementRuntimeData_Fractinator runtimeData;

	public void NotifyOnBuild(int planetId, int protoId, int entityId)
	{
		// Missing runtime data, game data or galaxy makes the call a silent no-op.
		if (this.runtimeData == null || this.gameData == null || this.gameData.galaxy == null)
		{
			return;
		}
		PlanetData planet = this.gameData.galaxy.PlanetById(planetId);
		// Id 0 and ids past entityPool's length are dropped before indexing.
		if (planet == null || planet.factory == null || planet.factory.entityPool == null || entityId <= 0 || entityId >= planet.factory.entityPool.Length)
		{
			return;
		}
		if (planet.factory.entityPool[entityId].fractionatorId > 0)
		{
			this.runtimeData.factoryCount++;
		}
	}
}
