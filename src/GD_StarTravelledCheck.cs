/// <summary>
/// Goal determinator whose Determine sets _determineState from LeftTechMaxed; OnInit returns true,
/// and OnFree is empty.
/// </summary>
public class GD_StarTravelledCheck : GoalDeterminator
{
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
