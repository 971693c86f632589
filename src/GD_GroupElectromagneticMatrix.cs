/*
 * Group determinator for electromagnetic matrix goals. It caches a minute target, an item, a count
 * and statistics fields from the first parameter set, and a second minute target from the second
 * set. OnDetermineIgnore1 handles four named proto ids through completion and level-2 statistics
 * checks. Every other id is judged by completion and by whether the goal logic finds the factory
 * level-up met. OnDetermineIgnore2 compares cosmic dust with the second target for the two
 * deuterium goals, and each tick hands over to GD_Group's Determine.
 */
using System;
using UnityEngine;

public class GD_GroupElectromagneticMatrix : GD_Group
{
    public int targetMinutes;
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int targetMinutes2;
    public override bool OnInit()
    {
        // parameters needs at least five entries and parameters2 at least one, or init throws
        // here.
        targetMinutes = Convert.ToInt32(goalData.parameters[0]);
        itemId = Convert.ToInt32(goalData.parameters[1]);
        count = goalData.parameters[2];
        statType = Convert.ToInt32(goalData.parameters[3]);
        statLevel = Convert.ToInt32(goalData.parameters[4]);
        targetMinutes2 = Convert.ToInt32(goalData.parameters2[0]);
        return true;
    }

    public override void OnFree()
    {
        { }
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    /// <summary>
    /// Each named case returns true for a complete goal, or when the level-1 statistic in progress
    /// has its level-2 goal complete at level 0. Otherwise the case returns false without reaching
    /// the general checks below the switch.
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
            case ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Deuterium_Fractionation_Construction:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return true;
                }
                switch (ELGS.GetGoalIdByName(goalLogic.currentStatName))
                {
                    case ELGS._Blueprint_X_Statistics_X_Deuterium_Fractionation_Construction_X_Level_1:
                        if (goalLogic.IsGoalCompleteAtLevel(ELGS._Blueprint_X_Statistics_X_Deuterium_Fractionation_Construction_X_Level_2, 0))
                        {
                            return true;
                        }
                        break;
                }
                return false;
            case ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Combat_Suit_Production:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return true;
                }
                switch (ELGS.GetGoalIdByName(goalLogic.currentStatName))
                {
                    case ELGS._Blueprint_X_Statistics_X_Combat_Suit_Production_X_Level_1:
                        // This case checks its own proto id at level 0 rather than a level-2
                        // statistics id.
                        if (goalLogic.IsGoalCompleteAtLevel(ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Combat_Suit_Production, 0))
                        {
                            return true;
                        }
                        break;
                }
                return false;
        }
        // Unnamed proto ids return true when the goal is complete, false when the factory level-up
        // is met, and true otherwise. Example: an incomplete goal whose level-up is not met
        // returns true.
        if(goalLogic.IsGoalComplete(goalData.protoId))
        {
            return true;
        }
        if (goalLogic.IsMeetDoFactoryLvUp(goalData.protoId))
        {
            return false;
        }
        return true;
    }

    public override bool OnDetermineIgnore2()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Deuterium_Fractionation_Construction:
                // True while cosmic dust is below targetMinutes2. Example: a target of 100 with 80
                // dust gives true, and 120 dust gives false.
                return goalLogic.cosmicDust < targetMinutes2;
            case ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Combat_Suit_Production:
                return goalLogic.cosmicDust < targetMinutes2;
        }
        // Other proto ids return false.
        return false;
    }
}
