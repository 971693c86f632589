/*
 * Subclasses AchievementDeterminator; the empty body leaves all behavior to the base.
 */
using System.Runtime.CompilerServices;


public class ACH_KilledOnPassiveDifficulty : AchievementDeterminator
{
}
