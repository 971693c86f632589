/*
 * Checks whether the local planet's vein pool holds an entry both at slot 1 and at its last used
 * slot, and awards that with CheckVal(1). Vein reform events lead to CheckBuriedVein, and so do
 * scenario custom events of any type while registered. CheckBuriedVein runs under
 * achievementMutex20 and skips its work if that lock is not free within 10 ms.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_VeinBuried : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		if (!base.regEvent)
		{
			GameMain.onVeinReformed = (Action<int>)Delegate.Combine(GameMain.onVeinReformed, new Action<int>(this.OnVeinReformed));
			GameScenarioLogic.onCustomEventTriggered = (Action<GameScenarioLogic.ECustomEvent, int>)Delegate.Combine(GameScenarioLogic.onCustomEventTriggered, new Action<GameScenarioLogic.ECustomEvent, int>(this.OnCustomEventTriggered));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onVeinReformed = (Action<int>)Delegate.Remove(GameMain.onVeinReformed, new Action<int>(this.OnVeinReformed));
		GameScenarioLogic.onCustomEventTriggered = (Action<GameScenarioLogic.ECustomEvent, int>)Delegate.Remove(GameScenarioLogic.onCustomEventTriggered, new Action<GameScenarioLogic.ECustomEvent, int>(this.OnCustomEventTriggered));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnVeinReformed(int opt)
	{
		this.CheckBuriedVein();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCustomEventTriggered(GameScenarioLogic.ECustomEvent eType, int param)
	{
		// Custom events arriving while not registered are ignored.
		if (!base.regEvent)
		{
			return;
		}
		this.CheckBuriedVein();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckBuriedVein()
	{
		if (!this.achievementMutex20.WaitOne(10, true))
		{
			return;
		}
		try
		{
			// Only these two slots are tested; slot 0 and the slots between them are not looked
			// at.
			if (this.gameData.localPlanet.veinPool[1].id != 0 && this.gameData.localPlanet.veinPool[this.gameData.localPlanet.veinCursor - 1].id != 0)
			{
				this.CheckVal(1L);
			}
		}
		finally
		{
			this.achievementMutex20.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_VeinBuried()
	{
	}

	public Mutex achievementMutex20 = new Mutex(false);
}
