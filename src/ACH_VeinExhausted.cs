/*
 * Awards a vein running out. OnVeinExhausted is hooked to the game event and only raises
 * unlockFlag under achievementMutex17. The next tick that takes the same lock sets check and sets
 * val to 1, unless check is already set. OnFree clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public class ACH_VeinExhausted : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
		this.unlockFlag = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long gameTick)
	{
		if (this.unlockFlag)
		{
			// A raised flag survives a failed lock attempt, so the next tick tries again.
			if (!this.achievementMutex17.WaitOne(10, true))
			{
				return;
			}
			try
			{
				if (!base.check)
				{
					base.check = true;
					base.val = 1L;
					// The flag is cleared only when the award is written; if check was already
					// set, it stays raised.
					this.unlockFlag = false;
				}
			}
			finally
			{
				this.achievementMutex17.ReleaseMutex();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		if (!base.regEvent)
		{
			GameMain.onVeinExhausted = (Action)Delegate.Combine(GameMain.onVeinExhausted, new Action(this.OnVeinExhausted));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		GameMain.onVeinExhausted = (Action)Delegate.Remove(GameMain.onVeinExhausted, new Action(this.OnVeinExhausted));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnVeinExhausted()
	{
		if (!this.achievementMutex17.WaitOne(10, true))
		{
			return;
		}
		try
		{
			this.unlockFlag = true;
		}
		finally
		{
			this.achievementMutex17.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_VeinExhausted()
	{
	}

	public Mutex achievementMutex17 = new Mutex(false);

	public bool unlockFlag;
}
