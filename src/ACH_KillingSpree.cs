/*
 * Subclasses AchievementDeterminator without adding any members of its own.
 */
using System.Runtime.CompilerServices;


public class ACH_KillingSpree : AchievementDeterminator
{
}
