/// <summary>
/// Goal determinator driven by a stage flag. OnInit creates a mutex, starts the stage at
/// EGS_LandingBase and returns the base result. Determine maps the stage to a goal state, and
/// OnUnregEvent disposes the mutex.
/// </summary>
public class GD_ShipDeliveryCheck : GoalDeterminator
{
    public Mutex goalShipDeliveryMutex;

    public EGoalStage stageFlag;

    public override bool OnInit()
    {
        this.goalShipDeliveryMutex = new Mutex();
        this.stageFlag = EGoalStage.EGS_LandingBase;
        return base.OnInit();
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
        // The state is Success only when stageFlag is EGS_Completed; any other stage, including
        // the EGS_LandingBase set by OnInit, gives _RESERVE_.
        this._determineState = ((this.stageFlag == EGoalStage.EGS_Completed) ? EGoalState.Success : EGoalState._RESERVE_);
    }

    public override void OnRegEvent()
    {
    }
    public override void OnUnregEvent()
    {
        this.goalShipDeliveryMutex?.Dispose();
    }

    public void OnShipDelivery(StationComponent srcStation, StationComponent dstStation)
    {
    }
}
