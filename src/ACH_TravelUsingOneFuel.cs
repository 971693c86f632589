/*
 * Tests whether the player leaves a planet carrying exactly one unit of the fuel item. A launch
 * sets checkFlag, counts fuelItemId across the player's inventory grids, and clears the flag
 * unless the total is 1. A landing clears the flag. While the flag is set, OnGameTick writes 1
 * into val. The launch and landing handlers share achievementMutex25 and do nothing if they cannot
 * take it within 10 ms.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_TravelUsingOneFuel : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		GameMain.onLaunchFromPlanet = (Action<PlanetData>)Delegate.Combine(GameMain.onLaunchFromPlanet, new Action<PlanetData>(this.OnLaunchFromPlanet));
		GameMain.onLandOnPlanet = (Action<PlanetData>)Delegate.Combine(GameMain.onLandOnPlanet, new Action<PlanetData>(this.OnLandOnPlanet));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onLaunchFromPlanet = (Action<PlanetData>)Delegate.Remove(GameMain.onLaunchFromPlanet, new Action<PlanetData>(this.OnLaunchFromPlanet));
		GameMain.onLandOnPlanet = (Action<PlanetData>)Delegate.Remove(GameMain.onLandOnPlanet, new Action<PlanetData>(this.OnLandOnPlanet));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long gameTick)
	{
		// While the flag is clear, val is left as it is, so a 1 written earlier stays.
		if (!this.checkFlag)
		{
			return;
		}
		base.val = (long)(this.checkFlag ? 1 : 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLaunchFromPlanet(PlanetData planet)
	{
		if (!this.achievementMutex25.WaitOne(10, true))
		{
			return;
		}
		try
		{
			this.checkFlag = true;
			Player mainPlayer = this.gameData.mainPlayer;
			int fuelCount = 0;
			// Counts across every inventory grid, so one unit in each of two grids totals 2 and
			// fails.
			for (int i = 0; i < mainPlayer.package.grids.Length; i++)
			{
				if (mainPlayer.package.grids[i].itemId == this.fuelItemId)
				{
					fuelCount += mainPlayer.package.grids[i].count;
				}
			}
			if (fuelCount != 1)
			{
				this.checkFlag = false;
			}
		}
		finally
		{
			this.achievementMutex25.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLandOnPlanet(PlanetData planet)
	{
		if (!this.achievementMutex25.WaitOne(10, true))
		{
			return;
		}
		try
		{
			// After a landing, later ticks no longer write 1 into val.
			this.checkFlag = false;
		}
		finally
		{
			this.achievementMutex25.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_TravelUsingOneFuel()
	{
	}

	public Mutex achievementMutex25 = new Mutex(false);

	public int fuelItemId;

	public bool checkFlag;
}
