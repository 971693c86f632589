/*
 * Extends AchievementDeterminator with a required count and an int-to-int dictionary. The init
 * override returns true, and the free and tick overrides do no work.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACH_LaserOnOneTarget : AchievementDeterminator
{
    public int requireNum;

    /// <summary>
    /// No method in this class allocates it, so on a new instance it is null until something
    /// assigns it.
    /// </summary>
    public Dictionary<int, int> targetIdCount;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }
}
