/*
 * Subclasses AchievementDeterminator, adding a double multiplier field and a long tick limit.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteWithRestrictions : AchievementDeterminator
{
	public double resorceMulti;
	public long tickRestriction;
}
