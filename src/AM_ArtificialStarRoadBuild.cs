/// <summary>
/// Declares no members; all its behaviour is inherited from AchievementDeterminator.
/// </summary>
public class AM_ArtificialStarRoadBuild : AchievementDeterminator
{
}
