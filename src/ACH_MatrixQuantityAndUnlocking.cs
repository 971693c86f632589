/// <summary>
/// Declares no members; everything it does comes from AchievementDeterminator.
/// </summary>
public class ACH_MatrixQuantityAndUnlocking : AchievementDeterminator
{
}
