/*
 * Delays a tip after it is enabled. OnInit picks a random wait, and turning enabled on only marks
 * willUnlock. After that, each tick counts waitTick down and unlocks the tip when it reaches zero.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class AdvisorWaitDeterminator : AdvisorDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		// Picks a whole number of seconds from 600 to 36600, then converts it to ticks at 60 per
		// second; 600 seconds gives 36000 ticks.
		int num = (int)(600L + (long)(new System.Random().NextDouble() * 36001.0));
		this.waitTick = num * 60;
		return base.OnInit();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
		if (this.willUnlock)
		{
			this.waitTick--;
			if (this.waitTick <= 0)
			{
				this.UnlockTip();
				// waitTick is not reset, so enabling again after the tip fires unlocks on the very
				// next tick.
				this.willUnlock = false;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public AdvisorWaitDeterminator()
	{
	}

	public override bool enabled
	{
		get
		{
			return this._enabled;
		}
		set
		{
			bool wasEnabled = this._enabled;
			this._enabled = value;
			if (value && !wasEnabled)
			{
				// Unlike the base class, enabling only starts the countdown instead of raising the
				// tip at once.
				this.willUnlock = true;
			}
		}
	}

	public int waitTick;

	public bool willUnlock;
}
