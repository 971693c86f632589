/// <summary>
/// Goal determinator that sets _determineState from LeftTechMaxed in both Determine and
/// OnPatchDetermine; OnPatchDetermine then returns true.
/// </summary>
public class GD_LabSetResearchMode : GoalDeterminator
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override bool OnPatchDetermine()
    {
        this._determineState = this.LeftTechMaxed();
        return true;
    }

    public override void Determine()
    {
        this._determineState = this.LeftTechMaxed();
    }
}
