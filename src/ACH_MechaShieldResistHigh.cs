/*
 * Extends AchievementDeterminator with a runtime-data reference and an energy level. Init returns
 * true, and the free and tick overrides do nothing.
 */
using UnityEngine;

public class ACH_MechaShieldResistHigh : AchievementDeterminator
{
    /// <summary>
    /// OnInit never assigns it and OnFree never releases it, so it keeps whatever value it is
    /// given.
    /// </summary>
    public AchievementRuntimeData_MechaShieldResist runtimeData;

    public long energyLevel;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }
}
