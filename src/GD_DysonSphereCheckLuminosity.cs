/// <summary>
/// Goal determinator with three public integer targets; OnInit always returns true, and Determine
/// stores LeftTechMaxed's result in _determineState.
/// </summary>
public class GD_DysonSphereCheckLuminosity : GoalDeterminator
{
    public int targetLuminosity;

    public int targetCellPoint;

    public int targetStructPoint;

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
        this._determineState = this.LeftTechMaxed();
    }
}
