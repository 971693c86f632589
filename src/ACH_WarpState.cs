/*
 * On the first tick the player is both sailing and warping, stores the mecha's warp start power
 * per speed, rounded up, as val and checks it. The written flag stops it from running again.
 */
using System.Threading;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_WarpState : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
		if (this.mainPlayer.sailing && this.mainPlayer.warping)
		{
			if (!base.written)
			{
				// If the lock is not taken within 10 ms, the next warping tick tries again.
				if (!this.achievementMutex34.WaitOne(10, true))
				{
					return;
				}
				try
				{
					base.val = Mathf.CeilToInt((float)this.mainPlayer.mecha.warpStartPowerPerSpeed);
					this.CheckVal(base.val);
					base.written = true;
				}
				finally
				{
					this.achievementMutex34.ReleaseMutex();
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_WarpState()
	{
	}

	public Mutex achievementMutex34 = new Mutex(false);

	public Player mainPlayer
	{
		get
		{
			return this.gameData.mainPlayer;
		}
	}
}
