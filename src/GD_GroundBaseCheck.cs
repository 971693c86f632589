/// <summary>
/// Goal determinator that hands initialisation, event registration and event unregistration to
/// GoalDeterminator's base implementations; onBuryPit has no body.
/// </summary>
public class GD_GroundBaseCheck : GoalDeterminator
{
    public override bool OnInit()
    {
        return base.OnInit();
    }

    public override void OnRegEvent()
    {
        base.OnRegEvent();
    }

    public override void OnUnregEvent()
    {
        base.OnUnregEvent();
    }

    public void onBuryPit()
    {
    }
}
