/*
 * Subclasses AchievementDeterminator, adding three integers: an item id, a stat type and a level.
 */
using System.Runtime.CompilerServices;


public class ACH_ItemProductionStat : AchievementDeterminator
{
	public int tarItemId;
	public int statType;
	public int level;
}
