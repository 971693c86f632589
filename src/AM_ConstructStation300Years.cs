/// <summary>
/// An AchievementDeterminator subclass that adds no fields, methods or overrides.
/// </summary>
public class AM_ConstructStation300Years : AchievementDeterminator
{
}
