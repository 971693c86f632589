/*
 * Group determinator for basic operations goals. Each proto id is judged from goal logic counters
 * (fill and speed-up uses, ingot and coil totals, factory size, logistic stations) against targets
 * cached from the first entry of each parameter set. Registering and unregistering both hook the
 * base stage-change handling and clear message texts 9 and 10. DetermineByOther runs Determine
 * again when a related goal changes.
 */
using System;
using UnityEngine;

public class GD_GroupBasicOperations : GD_Group
{
    public int otherProtoId;
    public int targetMinutes;
    public int targetMinutes2;
    public override bool OnInit()
    {
        // Proto id that DetermineByOther compares with this goal's own id.
        otherProtoId = ELGS.EGD_GroupBasicOperations_X_Management_X_Automatic_Supply;
        targetMinutes = Convert.ToInt32(goalData.parameters[0]);
        targetMinutes2 = Convert.ToInt32(goalData.parameters2[0]);
        return true;
    }

    public override void OnRegEvent()
    {
        base.OnRegEvent();
        // Slot 10 is where Complete stamps the completion time, so clearing it drops any earlier
        // stamp.
        broadcastMessageParams[9] = null;
        broadcastMessageParams[10] = null;
    }

    public override void OnUnregEvent()
    {
        base.OnUnregEvent();
        broadcastMessageParams[9] = null;
        broadcastMessageParams[10] = null;
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    public override bool OnDetermineIgnore1()
    {
        // Once the goal system reports research complete, every proto id returns true before the
        // switch is reached.
        if (goalSystem.researchComplete) {
            return true;
        }
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Basic_Operations_X_Management_X_Automatic_Supply:
                return goalLogic.fastFillUpUseCount > 0 && goalLogic.speedUpUseCount > 0;
            // Returns true while all three totals are below targetMinutes, or when the goal is
            // complete. Example: target 10 with iron 5, copper 3 and coils 12 gives false unless
            // the goal is complete.
            case ELGS._Group_X_Basic_Operations_X_Beginner_Tutorial_X_Craft_To_Construct:
                if (goalLogic.ironIngotTotal < targetMinutes && goalLogic.copperIngotTotal < targetMinutes && goalLogic.magneticCoilTotal < targetMinutes)
                {
                    return true;
                }
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return true;
                }
                return false;
            case ELGS._Group_X_Basic_Operations_X_Management_X_Automation:
                return true;
            case ELGS._Group_X_Basic_Operations_X_Management_X_MK2_Logistic_Vessel:
                // Reads index 1 of logisticStationCount; any positive count returns true.
                return goalLogic.logisticStationCount[1] > 0;
        }
        // Unlisted proto ids return false.
        return false;
    }

    public override bool OnDetermineIgnore2()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Basic_Operations_X_Management_X_Automation:
                // True only while the factory size is below both targets. Example: targets 30 and
                // 50 with size 40 give false.
                return goalLogic.factorySize < targetMinutes && goalLogic.factorySize < targetMinutes2;
            case ELGS._Group_X_Basic_Operations_X_Management_X_MK2_Logistic_Vessel:
                return Convert.ToInt32(goalData.parameters[0]) > 0;
        }
        return false;
    }

    /// <summary>
    /// The Automatic Supply goal runs Determine on any other goal's change. All other goals react
    /// only to a change of the Automation goal.
    /// </summary>
    public override void DetermineByOther(int _otherProtoId, int _stage)
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Basic_Operations_X_Management_X_Automatic_Supply:
                Determine();
                break;
            default:
                switch (_otherProtoId)
                {
                    case ELGS._Group_X_Basic_Operations_X_Management_X_Automation:
                        if (goalData.protoId == ELGS._Group_X_Basic_Operations_X_Beginner_Tutorial_X_Craft_To_Construct)
                        {
                            Determine();
                        }
                        // Also runs Determine when this goal's id equals otherProtoId.
                        if (goalData.protoId == otherProtoId)
                        {
                            Determine();
                        }
                        break;
                    default:
                        break;
                }
                break;
        }
    }
}
