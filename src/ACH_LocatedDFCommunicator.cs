/*
 * Extends AchievementDeterminator; initialization returns true and the per-tick override does
 * nothing.
 */
using UnityEngine;

public class ACH_LocatedDFCommunicator : AchievementDeterminator
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }
}
