/*
 * Subclasses AchievementDeterminator and adds a single long field, limitTick.
 */
using System.Runtime.CompilerServices;


public class ACH_KillBaseInTime : AchievementDeterminator
{
	public long limitTick;
}
