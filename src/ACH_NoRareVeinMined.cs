/*
 * Extends AchievementDeterminator with an array of vein ids plus lifecycle, event-registration and
 * tech-unlock callbacks. Only OnInit does anything: it returns true.
 */
using UnityEngine;

public class ACH_NoRareVeinMined : AchievementDeterminator
{
    /// <summary>
    /// Nothing here fills it, so a new instance holds null.
    /// </summary>
    public int[] veinsToCheck;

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

    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void OnTechUnlocked(int techId)
    {
    }
}
