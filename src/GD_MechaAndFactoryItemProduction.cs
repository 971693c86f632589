/// <summary>
/// Goal determinator for an item production target whose statType selects mecha, factory or both.
/// OnPatchDetermine sets _determineState from LeftTechMaxed and returns true. OnGameTick records
/// the current tick in tickCache.
/// </summary>
public class GD_MechaAndFactoryItemProduction : GoalDeterminator
{
    public enum EStatType
    {
        None,
        Mecha,
        Factory,
        Both
    }

    public int itemId;

    public int targetCount;

    public EStatType statType;

    public bool sandboxUseStat;

    public long tickCache;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnRegEvent()
    {
        base.OnRegEvent();
    }

    public override bool OnPatchDetermine()
    {
        this._determineState = this.LeftTechMaxed();
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
        // The update runs only when statType has the Mecha bit and the tick differs from the
        // cached one. For example, Both (3) & Mecha (1) = 1 passes, while Factory (2) & 1 = 0
        // fails.
        if ((this.statType & EStatType.Mecha) != 0 && this.tickCache != gameTick)
        {
            this.tickCache = gameTick;
        }
    }

    public override void Determine()
    {
    }

    public override void OnUnregEvent()
    {
        base.OnUnregEvent();
    }

    public void OnForgeTaskDelivery(ForgeTask forgeTask)
    {
    }

    public void OnFactoryFrameBegin()
    {
    }

    public void OnFactoryFrameEnd()
    {
    }

    public int GetItemProductedInProductRegister()
    {
        return 0;
    }
}
