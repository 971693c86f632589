/*
 * Awards having every entry of the tech table unlocked. When not yet registered, OnRegEvent hooks
 * tech unlocks and scenario custom events, then checks once right away. Both handlers call Check.
 * Under achievementMutex11, Check walks LDB.techs.dataArray and calls CheckVal(1) only if
 * GameMain.history exists and reports every entry unlocked.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_UnlockAllHiddenTech : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		if (!base.regEvent)
		{
			GameMain.onTechUnlocked = (Action<int>)Delegate.Combine(GameMain.onTechUnlocked, new Action<int>(this.OnUnlockTech));
			GameScenarioLogic.onCustomEventTriggered = (Action<GameScenarioLogic.ECustomEvent, int>)Delegate.Combine(GameScenarioLogic.onCustomEventTriggered, new Action<GameScenarioLogic.ECustomEvent, int>(this.OnCustomEventTriggered));
		}
		// This check runs even when hooking is skipped, so a state reached before registration is
		// still seen.
		this.Check();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onTechUnlocked = (Action<int>)Delegate.Remove(GameMain.onTechUnlocked, new Action<int>(this.OnUnlockTech));
		GameScenarioLogic.onCustomEventTriggered = (Action<GameScenarioLogic.ECustomEvent, int>)Delegate.Remove(GameScenarioLogic.onCustomEventTriggered, new Action<GameScenarioLogic.ECustomEvent, int>(this.OnCustomEventTriggered));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnUnlockTech(int techId)
	{
		this.Check();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCustomEventTriggered(GameScenarioLogic.ECustomEvent eType, int param)
	{
		// A custom event of any type triggers a check, but only while registered.
		if (!base.regEvent)
		{
			return;
		}
		this.Check();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Check()
	{
		// If the lock is not free within 10 ms, this check is dropped and only a later event tries
		// again.
		if (!this.achievementMutex11.WaitOne(10, true))
		{
			return;
		}
		try
		{
			TechProto[] techProtos = LDB.techs.dataArray;
			// With no history, the flag starts false and nothing is awarded.
			bool flag = GameMain.history != null;
			if (GameMain.history != null)
			{
				TechProto[] array = techProtos;
				for (int i = 0; i < array.Length; i++)
				{
					TechProto techProto = array[i];
					if (!GameMain.history.TechUnlocked(techProto.ID))
					{
						// The first locked tech ends the scan; an empty table leaves the flag
						// true.
						flag = false;
						break;
					}
				}
			}
			if (flag)
			{
				this.CheckVal(1L);
			}
		}
		finally
		{
			this.achievementMutex11.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_UnlockAllHiddenTech()
	{
	}

	public Mutex achievementMutex11 = new Mutex(false);
}
