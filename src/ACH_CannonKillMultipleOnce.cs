/*
 * Subclasses AchievementDeterminator and adds only the integer field killOnce.
 */
using System.Runtime.CompilerServices;


public class ACH_CannonKillMultipleOnce : AchievementDeterminator
{
	public int killOnce;
}
