/*
 * Counts how many machines of a matching kind sit on the same spot as a newly built entity on the
 * local planet, and passes that count to CheckVal. OnBuild is hooked to the build event and
 * returns early once the stored coverCount already passes. Otherwise it finds the new entity's
 * sample point and compares it with every other live miner, pump or vane entity. The number found
 * within 1.2 units goes into coverCount. OnInit only rechecks the stored count.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_VeinCoveredByMiner : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		return this.CheckVal((long)this.coverCount);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		if (!base.regEvent)
		{
			GameMain.onBuild = (Action<int, int, int>)Delegate.Combine(GameMain.onBuild, new Action<int, int, int>(this.OnBuild));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onBuild = (Action<int, int, int>)Delegate.Remove(GameMain.onBuild, new Action<int, int, int>(this.OnBuild));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBuild(int planetId, int protoId, int entityId)
	{
		if (!this.achievementMutex30.WaitOne(10, true))
		{
			return;
		}
		try
		{
			if (this.CheckVal((long)this.coverCount))
			{
				return;
			}
			PlanetFactory factory = GameMain.localPlanet.factory;
			// Stops when the planet has no factory or the slot no longer holds that entity id.
			if (factory == null || factory.entityPool[entityId].id != entityId)
			{
				return;
			}
			EntityData entityData = factory.entityPool[entityId];
			Vector3 samplePos = entityData.pos;
			// A non-miner whose power consumer has a gamma above zero is skipped; one with no
			// power connection goes on.
			if (entityData.minerId == 0)
			{
				PowerSystem powerSystem = factory.powerSystem;
				int num = (int)entityData.powerConId;
				if (num > 0)
				{
					num = powerSystem.consumerPool[num].gamma;
				}
				if (num > 0)
				{
					return;
				}
			}
			else
			{
				MinerComponent minerComponent = factory.factorySystem.minerPool[entityData.minerId];
				// Miners are compared at their vein sample point: their position plus
				// sample_vein_normal_local.
				samplePos = entityData.pos + minerComponent.sample_vein_normal_local;
			}
			int num2 = factory.entityCursor;
			int num3 = 0;
			// The loop stops at the smaller of the cursor read before the scan and the current
			// cursor.
			for (int i = 1; i < num2 && i < factory.entityCursor; i++)
			{
				// A candidate must share a kind with the new entity: both vanes, both pumps or
				// both miners.
				if (i != entityId && factory.entityPool[i].id == i && ((entityData.vaneId > 0 && factory.entityPool[i].vaneId > 0) || (entityData.pumpId > 0 && factory.entityPool[i].pumpId > 0) || (entityData.minerId > 0 && factory.entityPool[i].minerId > 0)))
				{
					EntityData entityData2 = factory.entityPool[i];
					Vector3 b = entityData2.pos;
					if (entityData2.minerId > 0)
					{
						MinerComponent minerComponent2 = factory.factorySystem.minerPool[entityData2.minerId];
						b = entityData2.pos + minerComponent2.sample_vein_normal_local;
					}
					if ((samplePos - b).magnitude < 1.2f)
					{
						// A non-miner counts only pumps, and a miner counts miners and vane
						// entities. Since the two branches exclude each other, one neighbor adds
						// at most one.
						if (entityData.minerId == 0 && entityData2.pumpId > 0)
						{
							num3++;
						}
						if (entityData.minerId > 0 && (entityData2.minerId > 0 || entityData2.vaneId > 0))
						{
							num3++;
						}
					}
				}
			}
			// Each build replaces the count instead of adding to it.
			this.coverCount = num3;
			this.CheckVal((long)this.coverCount);
		}
		finally
		{
			this.achievementMutex30.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_VeinCoveredByMiner()
	{
	}

	public int coverCount;

	public Mutex achievementMutex30 = new Mutex(false);
}
