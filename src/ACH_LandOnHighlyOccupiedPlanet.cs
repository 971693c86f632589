/*
 * Subclasses AchievementDeterminator and adds one integer field, basesCount.
 */
using System.Runtime.CompilerServices;


public class ACH_LandOnHighlyOccupiedPlanet : AchievementDeterminator
{
	public int basesCount;
}
