/*
 * Awards a single Milky Way upload. OnRegEvent hooks OnUploadMilkyWay to the game's upload event
 * unless already registered, and each upload calls CheckVal(1) under achievementMutex27.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_UploadMilkyWay : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		if (!base.regEvent)
		{
			GameMain.onUploadMilkyWay = (Action)Delegate.Combine(GameMain.onUploadMilkyWay, new Action(this.OnUploadMilkyWay));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onUploadMilkyWay = (Action)Delegate.Remove(GameMain.onUploadMilkyWay, new Action(this.OnUploadMilkyWay));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnUploadMilkyWay()
	{
		// If the lock is not taken within 10 ms, that upload is not counted.
		if (!this.achievementMutex27.WaitOne(10, true))
		{
			return;
		}
		try
		{
			this.CheckVal(1L);
		}
		finally
		{
			this.achievementMutex27.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_UploadMilkyWay()
	{
	}

	public Mutex achievementMutex27 = new Mutex(false);
}
