/*
 * Group determinator for blueprint goals, reading an item, a count and a statistics type and level
 * from the goal's parameters. OnInit accepts only item 6006: it moves that item's grid index when
 * the index holds one set value, and ignores the goal for any other item. OnDetermineIgnore1
 * checks two proto ids against the statistics in progress and their level-2 goals, and checks the
 * rest against focuser-related factories. The patch check always passes, and each tick hands over
 * to GD_Group's Determine.
 */
using System;
using System.Linq;
using UnityEngine;

public class GD_GroupBlueprint : GD_Group
{
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int matrixItemId;
    public override bool OnInit()
    {
        // Index 0 is not read here. Indexes 1 to 4 must exist, or these reads throw.
        itemId = Convert.ToInt32(goalData.parameters[1]);
        count = goalData.parameters[2];
        statType = Convert.ToInt32(goalData.parameters[3]);
        statLevel = Convert.ToInt32(goalData.parameters[4]);
        switch (itemId)
        {
            case 6006: // 重构
                // Only a grid index of 1111 is rewritten to 1016, so a second init leaves it as it
                // is. The change is made on the item database entry, so it is seen beyond this
                // goal.
                if (LDB.items.Select(itemId).GridIndex == 1111)
                {
                    LDB.items.Select(itemId).GridIndex = 1016;
                }
                break;
            // Ignore sets the Ignored stage and raises the stage event; returning false reports
            // that init failed.
            default: // 未找到对应物品，禁用目标
                Ignore();
                return false;
        }
        // Only EDS_LABORATORY_GE (1) sets matrixItemId; any other type leaves it at 0.
        switch (statType)
        {
            case EDS_LABORATORY_GE:
                matrixItemId = 6006; // 重构
                break;
        }
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
        Determine();
    }

    /// <summary>
    /// Returning true makes DetermineOnPatch clear patchIgnore.
    /// </summary>
    public override bool OnPatchDetermine()
    {
        return true;
    }

    /// <summary>
    /// Returns true for a goal already complete, or when the statistic in progress is level 1 and
    /// its level-2 goal is complete at level 0. Otherwise it returns false.
    /// </summary>
    public override bool OnDetermineIgnore1()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Basic_Operations_X_Intermediate_Blueprint_X_Focuser_Specialization:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return true;
                }
                switch (ELGS.GetGoalIdByName(goalLogic.currentStatName))
                {
                    case ELGS._Blueprint_X_Statistics_X_Photon_Storage_X_Level_1:
                        if (goalLogic.IsGoalCompleteAtLevel(ELGS._Blueprint_X_Statistics_X_Photon_Storage_X_Level_2, 0))
                        {
                            return true;
                        }
                        break;
                    case ELGS._Blueprint_X_Statistics_X_Quantum_Data_Center_X_Level_1:
                        if (goalLogic.IsGoalCompleteAtLevel(ELGS._Blueprint_X_Statistics_X_Quantum_Data_Center_X_Level_2, 0))
                        {
                            return true;
                        }
                        break;
                }
                return false;
            case ELGS._Group_X_Basic_Operations_X_Advanced_Blueprint_X_Focuser_Intergrated_with_Logistics:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return true;
                }
                switch (ELGS.GetGoalIdByName(goalLogic.currentStatName))
                {
                    case ELGS._Blueprint_X_Statistics_X_Sustainability_Module_X_Level_1:
                        if (goalLogic.IsGoalCompleteAtLevel(ELGS._Blueprint_X_Statistics_X_Sustainability_Module_X_Level_2, 0))
                        {
                            return true;
                        }
                        break;
                }
                return false;
            // Other proto ids return true when the goal logic reports the focuser-related factory
            // as not finished.
            default:
                if (!goalLogic.IsFinishFocuserRelatedFactory(goalData.protoId))
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Returns false without any check.
    /// </summary>
    public bool DetermineByLocalFile()
    {
        return false;
    }
}
