/*
 * Awards travel to the star farthest from star 1. OnInit scans the galaxy's stars under a lock and
 * keeps in fartherstStarId the star whose position is farthest from star 1's position. OnRegEvent
 * hooks OnTravelToStar, which passes the arrived star's id to CheckVal only when it matches that
 * stored id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public class ACH_TravelFarthestStar : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		object obj = this.achievementMutex16;
		bool flag = false;
		try
		{
			Monitor.Enter(obj, ref flag);
			StarData theStar = this.gameData.galaxy.StarById(1);
			// Each step looks up the current best star by id, so fartherstStarId must already hold
			// a valid star id. A star at an equal distance does not replace the current best.
			Array.ForEach<StarData>(this.gameData.galaxy.stars, delegate(StarData x)
			{
				if ((x.uPosition - theStar.uPosition).magnitude > (this.gameData.galaxy.StarById(this.fartherstStarId).uPosition - theStar.uPosition).magnitude)
				{
					this.fartherstStarId = x.id;
				}
			});
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(obj);
			}
		}
		// The scan does not touch val, so this reports only whether val already meets unlockval.
		return base.val >= base.unlockval;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long gameTick)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		GameMain.onTravelToStar = (Action<StarData>)Delegate.Combine(GameMain.onTravelToStar, new Action<StarData>(this.OnTravelToStar));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onTravelToStar = (Action<StarData>)Delegate.Remove(GameMain.onTravelToStar, new Action<StarData>(this.OnTravelToStar));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTravelToStar(StarData star)
	{
		if (star.id == this.fartherstStarId)
		{
			// The value checked is the star id itself, not a distance.
			this.CheckVal((long)star.id);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_TravelFarthestStar()
	{
	}

	public Mutex achievementMutex16 = new Mutex(false);

	public int fartherstStarId;
}
