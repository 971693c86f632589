/*
 * Group determinator that reads a tech id from the patch string and a tech level from the
 * parameters. Each tick it runs GD_Group's Determine, and it answers true to OnDetermineIgnore1.
 */
using System;
using UnityEngine;

public class GD_GroupDysonShell : GD_Group
{
    public int targetTechId;
    public int targetTechLevel;
    public int targetCellPointCount;
    public override bool OnInit()
    {
        // TryParse leaves targetTechId at 0 when the patch string is not a number.
        int.TryParse(goalData.patch, out targetTechId);
        targetCellPointCount = 0;
        // The level is read from index 6 only when there are more than 8 entries; otherwise it is
        // 0.
        if (goalData.parameters.Length > 8)
        {
            targetTechLevel = Convert.ToInt32(goalData.parameters[6]);
        }
        else
        {
            targetTechLevel = 0;
        }
        return true;
    }

    public override void OnGameTick(long time)
    {
        Determine();
    }

    public override bool OnDetermineIgnore1()
    {
        return true;
    }
}
