/*
 * Subclasses AchievementDeterminator and declares nothing further, relying on inherited state.
 */
using System.Runtime.CompilerServices;


public class ACH_CompleteWithCapsule : AchievementDeterminator
{
}
