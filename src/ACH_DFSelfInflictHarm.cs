/*
 * Subclasses AchievementDeterminator with an empty body; all state comes from the base.
 */
using System.Runtime.CompilerServices;


public class ACH_DFSelfInflictHarm : AchievementDeterminator
{
}
