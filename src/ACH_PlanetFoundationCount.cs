/*
 * Extends AchievementDeterminator with theme, count and initCheck fields plus lifecycle, event,
 * game-begin, enable/refresh, reform and full-check methods. OnInit returns true and every other
 * body is empty, so no method reads or writes the fields.
 */
using UnityEngine;

public class ACH_PlanetFoundationCount : AchievementDeterminator
{
    public int theme;

    public int count;

    /// <summary>
    /// Starts false, and no method here sets it.
    /// </summary>
    public bool initCheck;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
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

    public void OnEnableOrRefreshAchievement(GameScenarioLogic.ECustomEvent type, int param)
    {
    }

    public void OnDoReformOpt(int timing)
    {
    }

    public void CheckAll(long gameTick)
    {
    }
}
