/*
 * Extends AchievementDeterminator and overrides the per-tick hook with a body that does nothing.
 */
using UnityEngine;

public class ACH_RayReceiverCount : AchievementDeterminator
{
    public override void OnGameTick(long time)
    {
    }
}
