/*
 * Subclasses AchievementDeterminator without adding fields or methods of its own.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteWithNoDestroyedBuilding : AchievementDeterminator
{
}
