/// <summary>
/// Declares an advisor determinator with no members beyond those it inherits.
/// </summary>
public class ADV_PlanetViewDetail_1 : AdvisorDeterminator
{
}
