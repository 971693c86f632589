/*
 * Measures how long the player keeps walking while core energy stays below percent of capacity. On
 * each tick, under achievementMutex19, unlockTick moves to the current tick whenever the energy
 * ratio reaches percent. After 600 ticks below it, val becomes the number of ticks beyond those
 * 600.
 */
using System.Threading;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_WalkWithLowEnergy : AchievementDeterminator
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
		if (!this.achievementMutex19.WaitOne(10, true))
		{
			return;
		}
		try
		{
			// Nothing changes while energy is zero or the player is not walking, so unlockTick
			// carries over such ticks.
			if (this.gameData.mainPlayer.mecha.coreEnergy > 0.0 && this.gameData.mainPlayer.movementState == EMovementState.Walk)
			{
				if (this.gameData.mainPlayer.mecha.coreEnergy / this.gameData.mainPlayer.mecha.coreEnergyCap >= this.percent)
				{
					this.unlockTick = gameTick;
				}
				if (gameTick - this.unlockTick >= 600L)
				{
					// For example, with the last reset at tick 1000 and the current tick 1700, val
					// = 1700 - 1000 - 600 = 100.
					base.val = gameTick - this.unlockTick - 600L;
				}
			}
		}
		finally
		{
			this.achievementMutex19.ReleaseMutex();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_WalkWithLowEnergy()
	{
	}

	public double percent;

	public long unlockTick;

	public long startTick;

	public Mutex achievementMutex19 = new Mutex(false);
}
