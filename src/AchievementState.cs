/*
 * Plain value record of one achievement's id, progress against target, unlock flag and unlock
 * tick.
 */
using System.Runtime.CompilerServices;


public struct AchievementState
{
	public int id;
	public long progressValue;
	public long targetValue;
	public bool unlocked;
	public long unlockTick;
}
