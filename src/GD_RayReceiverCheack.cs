/// <summary>
/// Goal determinator that sets _determineState from LeftTechMaxed during OnInit, before returning
/// true, and again on every Determine.
/// </summary>
public class GD_RayReceiverCheack : GoalDeterminator
{
    public override bool OnInit()
    {
        this._determineState = LeftTechMaxed();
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
