/*
 * Extends AchievementDeterminator with lifecycle, event-registration, game-begin, enable, refresh
 * and check methods. OnInit returns true and all other bodies are empty, so nothing runs on ticks
 * or events.
 */
using UnityEngine;

public class ACH_RareMineCollected : AchievementDeterminator
{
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

    /// <summary>
    /// Its empty body ignores the tick value it receives.
    /// </summary>
    public void Check(long gameTick)
    {
    }
}
