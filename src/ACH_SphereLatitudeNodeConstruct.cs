/// <summary>
/// An AchievementDeterminator subclass adding no fields, methods or overrides.
/// </summary>
public class ACH_SphereLatitudeNodeConstruct : AchievementDeterminator
{
}
