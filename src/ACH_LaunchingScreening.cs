/// <summary>
/// Declares no members of its own; it only extends AchievementDeterminator.
/// </summary>
public class ACH_LaunchingScreening : AchievementDeterminator
{
}
