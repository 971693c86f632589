/*
 * Extends AchievementDeterminator with a generator sub id and a capacity. Init returns true, while
 * the free and tick overrides perform no work.
 */
using UnityEngine;

public class ACH_PowerGeneratorCapacity : AchievementDeterminator
{
    public int genSubId;

    /// <summary>
    /// Declared as long, so capacities beyond the int range fit.
    /// </summary>
    public long genCapacity;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long gameTick)
    {
    }
}
