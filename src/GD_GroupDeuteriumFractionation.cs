/*
 * Group determinator for deuterium fractionation goals. Each parameter set names an item, a count
 * and a statistics type and level. OnInit ignores the goal when a named item is missing from the
 * item database. The tick runs GD_Group's Determine only while at least one of the two items
 * exists. OnDetermineIgnore1 checks completion and the statistics in progress for two proto ids.
 */
using System;
using UnityEngine;

public class GD_GroupDeuteriumFractionation : GD_Group
{
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int itemId2;
    public long count2;
    public int statType2;
    public int statLevel2;
    public override bool OnInit()
    {
        // Only a set of exactly five entries is read, and its index 0 is skipped. Any other length
        // leaves the fields at 0.
        if (goalData.parameters.Length == 5)
        {
            itemId = Convert.ToInt32(goalData.parameters[1]);
            count = goalData.parameters[2];
            statType = Convert.ToInt32(goalData.parameters[3]);
            statLevel = Convert.ToInt32(goalData.parameters[4]);
            if (!LDB.items.HasItem(itemId))
            {
                // A missing item ignores the goal and fails init before parameters2 is read.
                Ignore();
                return false;
            }
        }
        if (goalData.parameters2.Length == 5)
        {
            itemId2 = Convert.ToInt32(goalData.parameters2[1]);
            count2 = goalData.parameters2[2];
            statType2 = Convert.ToInt32(goalData.parameters2[3]);
            statLevel2 = Convert.ToInt32(goalData.parameters2[4]);
            if (!LDB.items.HasItem(itemId2))
            {
                Ignore();
                return false;
            }
        }
        return true;
    }

    public override void OnFree()
    {
        { }
    }

    public override void OnGameTick(long time)
    {
        // An id of 0 or less counts as absent, so a set that was never read (id 0) cannot trigger
        // Determine.
        bool count1 = (itemId > 0) && LDB.items.HasItem(itemId);
        bool count2 = (itemId2 > 0) && LDB.items.HasItem(itemId2);
        if (count1 || count2)
        {
            Determine();
        }
    }

    public override bool OnDetermineIgnore1()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Deuterium_Fractionation_Construction:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return true;
                }
                // Returns true when the level-1 statistic in progress has its level-2 goal
                // complete at level 0.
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
                        // This case checks the goal's own proto id at level 0 rather than a
                        // level-2 statistics id.
                        if (goalLogic.IsGoalCompleteAtLevel(ELGS._Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Combat_Suit_Production, 0))
                        {
                            return true;
                        }
                        break;
                }
                return false;
        }
        // Other proto ids return false.
        return false;
    }
}
