/*
 * Counts ships whose direction is 1 across the local planet's stations of one kind, chosen by
 * type, and checks that count. OnGameTick reruns OnInit every 3600 ticks until check is set, and
 * after that hands the tick to the base class.
 */
using System.Threading;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_WorkingDroneShipCount : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		PlanetFactory factory = this.gameData.localPlanet.factory;
		// Counting goes ahead even if the lock is not taken within 10 ms; the flag only decides
		// whether it is released.
		bool flag = this.achievementMutex31.WaitOne(10, true);
		try
		{
			long num = 0L;
			for (int i = 1; i < factory.transport.stationCursor; i++)
			{
				StationComponent stationComponent = factory.transport.stationPool[i];
				// Type 0 selects stellar stations, 1 vein collectors, and 2 stations that are
				// neither stellar nor collectors; any other value matches none.
				if (stationComponent.id == i && ((this.type == 0 && stationComponent.isStellar) || (this.type == 1 && stationComponent.isVeinCollector) || (this.type == 2 && !stationComponent.isStellar && !stationComponent.isCollector)))
				{
					for (int j = 0; j < stationComponent.workShipDatas.Length; j++)
					{
						if (stationComponent.workShipDatas[j].direction == 1)
						{
							num += 1L;
						}
					}
				}
			}
			base.val = num;
		}
		finally
		{
			if (flag)
			{
				this.achievementMutex31.ReleaseMutex();
			}
		}
		return this.CheckVal(base.val);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
		if (time % 3600L == 1L)
		{
			if (!base.check)
			{
				this.OnInit();
			}
			else
			{
				base.OnGameTick(time);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_WorkingDroneShipCount()
	{
	}

	public int type;

	public Mutex achievementMutex31 = new Mutex(false);
}
