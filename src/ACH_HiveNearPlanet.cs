/*
 * Subclasses AchievementDeterminator and adds one integer field, closeDistance.
 */
using System.Runtime.CompilerServices;


public class ACH_HiveNearPlanet : AchievementDeterminator
{
	public int closeDistance;
}
