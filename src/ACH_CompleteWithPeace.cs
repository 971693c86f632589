/*
 * Subclasses AchievementDeterminator and adds no members beyond what it inherits.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteWithPeace : AchievementDeterminator
{
}
