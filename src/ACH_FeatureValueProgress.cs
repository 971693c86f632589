/*
 * Subclasses AchievementDeterminator, adding a long check interval and an integer feature key.
 */
using System.Runtime.CompilerServices;


public class ACH_FeatureValueProgress : AchievementDeterminator
{
	public long checkInterval;
	public int featureKey;
}
