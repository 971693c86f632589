/// <summary>
/// Goal determinator holding a long targetWarmup; OnInit returns true, and its tick and Determine
/// overrides are empty.
/// </summary>
public class GD_GenWarmupCheck : GoalDeterminator
{
    public long targetWarmup;

    public override bool OnInit()
    {
        return true;
    }
    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
    }
}
