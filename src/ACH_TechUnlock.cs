/*
 * Extends AchievementDeterminator with a target id plus registration hooks, a check, and callbacks
 * for custom events and tech unlocks. Only OnInit acts: it returns true.
 */
using UnityEngine;

public class ACH_TechUnlock : AchievementDeterminator
{
    public int tarId;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void Check()
    {
    }

    public void OnCustomEventTriggered(GameScenarioLogic.ECustomEvent eType, int param)
    {
    }

    /// <summary>
    /// The body is empty, so techId is never compared with tarId.
    /// </summary>
    public void OnUnlockTech(int techId)
    {
    }
}
