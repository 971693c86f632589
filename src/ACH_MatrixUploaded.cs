/// <summary>
/// Extends AchievementDeterminator and overrides the per-tick hook with an empty body.
/// </summary>
public class ACH_MatrixUploaded : AchievementDeterminator
{
    public override void OnGameTick(long time)
    {
    }
}
