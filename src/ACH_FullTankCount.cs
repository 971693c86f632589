/*
 * Subclasses AchievementDeterminator and adds only an integer target count, tarCount.
 */
using System.Runtime.CompilerServices;


public class ACH_FullTankCount : AchievementDeterminator
{
	public int tarCount;
}
