/*
 * Extends AchievementDeterminator with a start flag and an int counter, plus tick,
 * event-registration and supernova-UI callbacks. OnInit returns true and the other methods are
 * empty.
 */
using UnityEngine;

public class ACH_SupernovaEnable : AchievementDeterminator
{
    /// <summary>
    /// Starts false, and no method here sets it.
    /// </summary>
    public bool startCheck;

    public int checkAllAcc;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }

    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void OnSupernovaUITriggered()
    {
    }
}
