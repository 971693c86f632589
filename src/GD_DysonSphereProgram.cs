/// <summary>
/// Goal determinator with allSectorsDysonShellCount and cellPointMin fields; Determine assigns
/// LeftTechMaxed's result to _determineState, and OnInit returns true.
/// </summary>
public class GD_DysonSphereProgram : GoalDeterminator
{
    public int allSectorsDysonShellCount;

    public int cellPointMin;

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
