/// <summary>
/// An AchievementDeterminator subclass that adds no fields, methods or overrides.
/// </summary>
public class ACH_UtilCapSubDeterminator : AchievementDeterminator
{
}
