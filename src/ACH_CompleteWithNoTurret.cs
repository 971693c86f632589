/*
 * Subclasses AchievementDeterminator; the class body is empty, so behavior is inherited.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteWithNoTurret : AchievementDeterminator
{
}
