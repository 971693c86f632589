/// <summary>
/// An achievement determinator that adds no members of its own to its base.
/// </summary>
public class PurpleGasGiantStrategy : AchievementDeterminator
{
}
