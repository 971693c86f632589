/// <summary>
/// Goal determinator whose Determine sets _determineState from LeftTechMaxed; OnInit always returns
/// true.
/// </summary>
public class GD_LabConnect : GoalDeterminator
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }

    public override void Determine()
    {
        this._determineState = this.LeftTechMaxed();
    }

}
