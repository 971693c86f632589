/*
 * Subclasses AchievementDeterminator and declares no members of its own.
 */
using System.Runtime.CompilerServices;


public class ACH_DeathPlanetProgress : AchievementDeterminator
{
}
