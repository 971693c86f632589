/// <summary>
/// Goal determinator whose Determine sets _determineState from LeftTechMaxed; OnInit always returns
/// true.
/// </summary>
public class GD_DysonSphereFrameCheck : GoalDeterminator
{
    public override bool OnInit()
    {
        return true;
    }
    public override void OnGameTick(long gameTick)
    {
    }
    public override void Determine()
    {
        this._determineState = this.LeftTechMaxed();
    }
}
