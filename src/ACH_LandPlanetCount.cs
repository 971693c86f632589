/*
 * Extends AchievementDeterminator and overrides only the per-tick hook, whose body does nothing.
 */
using UnityEngine;

public class ACH_LandPlanetCount : AchievementDeterminator
{
    public override void OnGameTick(long time)
    {
    }
}
