/*
 * Subclasses AchievementDeterminator with no members of its own; everything is inherited.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteNoLaunchSail : AchievementDeterminator
{
}
