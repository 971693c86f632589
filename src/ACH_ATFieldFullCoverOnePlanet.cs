/*
 * Subclasses AchievementDeterminator and adds only the public constant kPlanetFieldTechId.
 */
using System.Runtime.CompilerServices;


public class ACH_ATFieldFullCoverOnePlanet : AchievementDeterminator
{
	public const int kPlanetFieldTechId = 1809;
}
