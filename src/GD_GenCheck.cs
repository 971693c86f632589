/// <summary>
/// Goal determinator keyed by subId; OnInit returns true, and its tick and Determine overrides are
/// empty.
/// </summary>
public class GD_GenCheck : GoalDeterminator
{
    public int subId;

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
