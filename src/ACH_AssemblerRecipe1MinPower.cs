/// <summary>
/// Declares no members; all its behaviour is inherited from AchievementDeterminator.
/// </summary>
public class ACH_AssemblerRecipe1MinPower : AchievementDeterminator
{
}
