/*
 * Subclasses AchievementDeterminator and adds one long field, limitTick.
 */
using System.Runtime.CompilerServices;


public class ACH_FirstLandInTime : AchievementDeterminator
{
	public long limitTick;
}
