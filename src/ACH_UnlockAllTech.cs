/*
 * Awards having every tech unlocked, hidden ones included. Registration hooks tech unlocks and
 * scenario custom events, then checks once right away. Every tech unlock triggers a check, but a
 * custom event does so only when its type is UnlockAllTech. Under achievementMutex10, Check reads
 * techEvenHidden's arrays and calls CheckVal(1) when unlockArray has the expected length and every
 * entry in it is -1.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_UnlockAllTech : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		if (!base.regEvent)
		{
			GameMain.onTechUnlocked = (Action<int>)Delegate.Combine(GameMain.onTechUnlocked, new Action<int>(this.OnUnlockTech));
			GameScenarioLogic.onCustomEventTriggered = (Action<GameScenarioLogic.ECustomEvent, int>)Delegate.Combine(GameScenarioLogic.onCustomEventTriggered, new Action<GameScenarioLogic.ECustomEvent, int>(this.OnCustomEventTriggered));
		}
		// This runs whether or not hooking was skipped, so a state reached earlier still counts.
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
		// Events that arrive while not registered are ignored.
		if (!base.regEvent)
		{
			return;
		}
		if (eType == GameScenarioLogic.ECustomEvent.UnlockAllTech)
		{
			this.Check();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Check()
	{
		if (!this.achievementMutex10.WaitOne(10, true))
		{
			return;
		}
		try
		{
			int[] unlockedTechs = GameMain.history.techEvenHidden.unlockedTechs;
			int[] unlockArray = GameMain.history.techEvenHidden.unlockArray;
			// unlockArray must be as long as unlockedTechs' length rounded up to a multiple of 33.
			// For 100 techs, ceil(100/33) = 4, so it needs 132 entries. Any other length fails at
			// once.
			bool flag = Mathf.CeilToInt((float)unlockedTechs.Length / 33f) * 33 == unlockArray.Length;
			if (flag)
			{
				for (int i = 0; i < unlockArray.Length; i++)
				{
					// The first entry other than -1 fails the check and stops the loop.
					if (unlockArray[i] != -1)
					{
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
			this.achievementMutex10.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_UnlockAllTech()
	{
	}

	public Mutex achievementMutex10 = new Mutex(false);
}
