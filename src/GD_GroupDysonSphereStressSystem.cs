/*
 * Group determinator whose init seeds the goal's customData with a tiny nonzero value and sets
 * customSyncStars.
 */
using UnityEngine;

public class GD_GroupDysonSphereStressSystem : GD_Group
{
    public override bool OnInit()
    {
        goalData.customData = 0.0000001;
        goalData.customSyncStars = true;
        return true;
    }
    public override void OnFree()
    {
        { }
    }
}
