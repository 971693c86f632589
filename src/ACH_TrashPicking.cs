/*
 * Tracks a running average of trash pickups per event. OnRegEvent hooks OnPickTrash to the game's
 * trash-pick event. Each call increments pickCount, folds it into avePickCount, checks the
 * rounded-up average and then resets pickCount. OnGameTick raises val to pickCount when that is
 * larger. Both paths share achievementMutex31 and skip their work if they cannot take it within 10
 * ms.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_TrashPicking : AchievementDeterminator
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
	public override void OnGameTick(long gameTick)
	{
		if (!this.achievementMutex31.WaitOne(10, true))
		{
			return;
		}
		try
		{
			// This never lowers val: it keeps the larger of pickCount and the current val, both
			// compared as unsigned.
			base.val = (long)Mathf.Max((uint)this.pickCount, (uint)base.val);
		}
		finally
		{
			this.achievementMutex31.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		GameMain.onItemPickInTrash = (Action)Delegate.Combine(GameMain.onItemPickInTrash, new Action(this.OnPickTrash));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onItemPickInTrash = (Action)Delegate.Remove(GameMain.onItemPickInTrash, new Action(this.OnPickTrash));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPickTrash()
	{
		if (!this.achievementMutex31.WaitOne(10, true))
		{
			return;
		}
		try
		{
			this.pickCount++;
			// The first pick seeds the average with the raw count.
			if (this.pickItem == 0)
			{
				this.avePickCount = (float)this.pickCount;
				this.CheckVal((long)Mathf.CeilToInt(this.avePickCount));
			}
			else
			{
				// Incremental mean over pickItem + 1 samples: the old average is weighted by
				// pickItem/(pickItem+1), then the new count's share is added. For example, average
				// 1 with pickItem 1 and a new count of 1 gives 1*1/2 + 1/2 = 1.
				this.avePickCount *= (float)this.pickItem / (float)(this.pickItem + 1);
				this.avePickCount += (float)this.pickCount / (float)(this.pickItem + 1);
				this.CheckVal((long)Mathf.CeilToInt(this.avePickCount));
			}
			this.pickItem++;
			// Clearing the counter means each event contributes only its own count.
			this.pickCount = 0;
		}
		finally
		{
			this.achievementMutex31.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_TrashPicking()
	{
	}

	public Mutex achievementMutex31 = new Mutex(false);

	public float avePickCount;

	public int pickCount;

	public int pickItem;
}
