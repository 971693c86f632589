/*
 * Group determinator for collection operations goals, judged from the goal logic's item-consumer
 * counts and pinned-item flags. It caches targets from the first entry of each parameter set and
 * clears message texts 9 and 10 when registering and unregistering. It also lets the Depot and
 * Automatic Control goals trigger each other's Determine.
 */
using System;
using UnityEngine;

public class GD_GroupCollectionOperations : GD_Group
{
    public int otherProtoId;
    public int targetMinutes;
    public int targetMinutes2;
    public override bool OnInit()
    {
        otherProtoId = ELGS.EGD_GroupCollectionOperations_X_Surface_Operator_X_Depot;
        targetMinutes = Convert.ToInt32(goalData.parameters[0]);
        targetMinutes2 = Convert.ToInt32(goalData.parameters2[0]);
        return true;
    }

    // 注册事件
    public override void OnRegEvent()
    {
        base.OnRegEvent();
        broadcastMessageParams[9] = null;
        broadcastMessageParams[10] = null;
    }

    // 注销事件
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
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Collection_Operations_X_Management_X_Automatic_Control:
                // True only when the consumer number is exactly zero.
                return goalLogic.itemConsumerNum == 0;
        }
        return false;
    }

    public override bool OnDetermineIgnore2()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Collection_Operations_X_Surface_Operator_X_Depot:
                // A goal that is already complete falls through to false.
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                } else if (goalLogic.pinitemMore10000)
                {
                    // Both flags are cleared before returning true, so each time pinitemMore10000
                    // is set it yields true once.
                    goalLogic.sawPinItems = false;
                    goalLogic.pinitemMore10000 = false;
                    return true;
                }
                else if (goalLogic.sawPinItems) return false;
                break;
            case ELGS._Group_X_Collection_Operations_X_Management_X_Automatic_Control:
                // True only while the consumer count is below both targets.
                return goalLogic.itemConsumerCount < targetMinutes && goalLogic.itemConsumerCount < targetMinutes2;
        }
        return false;
    }

    /// <summary>
    /// Depot runs Determine when Automatic Control changes and ControlIsCourse is set. Automatic
    /// Control runs Determine when Depot changes and pinitemMore10000 is set. Every other pair does
    /// nothing.
    /// </summary>
    public override void DetermineByOther(int _otherProtoId, int _stage)
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Collection_Operations_X_Surface_Operator_X_Depot:
                switch (_otherProtoId)
                {
                    case ELGS._Group_X_Collection_Operations_X_Management_X_Automatic_Control:
                        if (goalLogic.ControlIsCourse)
                        {
                            Determine();
                        }
                        break;
                    default:
                        break;
                }
                break;
            case ELGS._Group_X_Collection_Operations_X_Management_X_Automatic_Control:
                switch (_otherProtoId)
                {
                    case ELGS._Group_X_Collection_Operations_X_Surface_Operator_X_Depot:
                        if (goalLogic.pinitemMore10000) Determine();
                        break;
                }
                break;
        }
    }
}
