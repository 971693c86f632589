/// <summary>
/// Goal determinator keyed by featureId; OnInit returns true, and none of its overrides assign
/// _determineState.
/// </summary>
public class GD_FutureCheck : GoalDeterminator
{
    public int featureId;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
    }
}
