/*
 * Extends AchievementDeterminator with an EPlanetSingularity field; its init and tick overrides
 * never read that field.
 */
using UnityEngine;

public class ACH_LandSingularPlanet : AchievementDeterminator
{
    public EPlanetSingularity type;

    /// <summary>
    /// Reports success by returning true and sets up no state.
    /// </summary>
    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }
}
