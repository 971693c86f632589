/*
 * Extends AchievementDeterminator; its only override, the per-tick hook, has an empty body.
 */
using UnityEngine;

public class ACH_StarTravelledCount : AchievementDeterminator
{
    public override void OnGameTick(long time)
    {
    }
}
