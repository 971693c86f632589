/// <summary>
/// Derives from AchievementDeterminator and declares no members of its own.
/// </summary>
public class T : AchievementDeterminator
{
}
