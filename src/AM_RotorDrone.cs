/// <summary>
/// Declares no members; everything it does comes from AchievementDeterminator.
/// </summary>
public class AM_RotorDrone : AchievementDeterminator
{
}
