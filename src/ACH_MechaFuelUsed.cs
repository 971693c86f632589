/*
 * Extends AchievementDeterminator with a list of fuel item ids and the lifecycle,
 * event-registration, game-begin, enable, refresh and check methods. OnInit returns true, and
 * every other body is empty, so no tick or event changes state.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACH_MechaFuelUsed : AchievementDeterminator
{
    /// <summary>
    /// Nothing in this class fills it, so a new instance holds null.
    /// </summary>
    public List<int> allFuelItem;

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

    public void OnGameBegin()
    {
    }

    public void OnEnableAchievement()
    {
    }

    public void OnRefreshAchievement()
    {
    }

    public void Check(long gameTick)
    {
    }
}
