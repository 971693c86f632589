/*
 * Extends AchievementDeterminator with a charger id and a count. Init returns true, and the free
 * and tick overrides leave both fields untouched.
 */
using UnityEngine;

public class ACH_MechaChargerCount : AchievementDeterminator
{
    public int chargerId;

    public int chargerCount;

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
