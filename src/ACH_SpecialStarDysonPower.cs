/*
 * Extends AchievementDeterminator with a spectral range, a star type and a power threshold, plus
 * lifecycle, event, game-begin, enable/refresh and check methods. OnInit returns true and every
 * other body is empty, so none of the fields is read.
 */
using UnityEngine;

public class ACH_SpecialStarDysonPower : AchievementDeterminator
{
    /// <summary>
    /// No method here compares minSpectr with maxSpectr, so nothing enforces an order between them.
    /// </summary>
    public ESpectrType minSpectr;

    public ESpectrType maxSpectr;

    public EStarType starType;

    /// <summary>
    /// Declared as long, so thresholds beyond the int range fit.
    /// </summary>
    public long dysonPower;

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

    public void OnEnableOrRefreshAchievement(GameScenarioLogic.ECustomEvent type, int param)
    {
    }

    public void Check(long gameTick)
    {
    }
}
