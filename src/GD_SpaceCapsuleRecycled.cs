/// <summary>
/// Goal determinator keyed by vegeId; OnInit returns true, and none of its overrides assign
/// _determineState.
/// </summary>
public class GD_SpaceCapsuleRecycled : GoalDeterminator
{
    public int vegeId;

    public override bool OnInit() 
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }

    public override void Determine()
    {
    }
}
