/*
 * Extends AchievementDeterminator with an interval and a tick limit, both long. Init returns true
 * and the tick override does nothing.
 */
using UnityEngine;

public class ACH_SpaceAttackInTime : AchievementDeterminator
{
    public long checkInterval;

    public long limitTick;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }
}
