/*
 * Extends AchievementDeterminator with event registration hooks and a planet-name-change callback,
 * all with empty bodies.
 */
using UnityEngine;

public class ACH_NameOnePlanet : AchievementDeterminator
{
    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void OnPlanetNameChange()
    {
    }
}
