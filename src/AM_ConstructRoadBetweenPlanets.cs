/// <summary>
/// Declares no members of its own; it only extends AchievementDeterminator.
/// </summary>
public class AM_ConstructRoadBetweenPlanets : AchievementDeterminator
{
}
