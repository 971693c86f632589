/// <summary>
/// An AchievementDeterminator subclass adding no fields, methods or overrides.
/// </summary>
public class AM_PlanetFlyOnMechaArmorOnly : AchievementDeterminator
{
}
