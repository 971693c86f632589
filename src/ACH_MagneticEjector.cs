/// <summary>
/// An AchievementDeterminator subclass with an empty body and no overrides.
/// </summary>
public class ACH_MagneticEjector : AchievementDeterminator
{
}
