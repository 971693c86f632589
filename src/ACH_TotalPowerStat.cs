/*
 * Computes a power figure for the local planet's factory and compares it with the target in value.
 * OnInit sums the current-tick capacity and the full capacity of live generators with a nonzero
 * fuel mask, then stores one of four figures in val, chosen by type. OnGameTick reruns OnInit once
 * every 3600 ticks until check is set, and after that hands the tick to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public class ACH_TotalPowerStat : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		PowerSystem power = this.gameData.localPlanet.factory.powerSystem;
		object obj = this.achievementMutex17;
		bool flag = false;
		try
		{
			Monitor.Enter(obj, ref flag);
			int num = 0;
			int num2 = 0;
			// Slot 0 is skipped, and a slot counts as live only when its stored id equals its
			// index.
			for (int i = 1; i < power.genCursor; i++)
			{
				if (power.genPool[i].id == i)
				{
					PowerGeneratorComponent powerGeneratorComponent = power.genPool[i];
					if (powerGeneratorComponent.fuelMask > 0)
					{
						num += (int)power.genPool[i].capacityCurrentTick;
						num2 += power.genPool[i].fullCapacity;
					}
				}
			}
			switch (this.type)
			{
			case 0:
				base.val = (long)num;
				break;
			case 1:
				base.val = (long)num2;
				break;
			case 2:
				// Rounds the current-tick sum up to a multiple of 2500, so 3001 becomes 5000 and
				// 2500 stays 2500.
				base.val = (long)((int)(Math.Ceiling((double)num / 2500.0) * 2500.0));
				break;
			case 3:
				// Scales the ratio of current to full capacity so that full use gives 200000 and
				// 50 of 100 gives 100000. When full capacity is zero, val is 0 and no division
				// happens.
				base.val = ((num2 > 0) ? ((long)(200000f * (float)num / (float)num2)) : 0L);
				break;
			}
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(obj);
			}
		}
		return base.val >= this.value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
		// Runs only on ticks 1, 3601, 7201 and so on.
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
	public ACH_TotalPowerStat()
	{
	}

	public int type;

	public long value;

	public Mutex achievementMutex17 = new Mutex(false);
}
