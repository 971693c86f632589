/// <summary>
/// Adds nothing to AchievementDeterminator; all its behaviour is inherited from it.
/// </summary>
public class EAM_MatrixGreenVelocity : AchievementDeterminator
{
}
