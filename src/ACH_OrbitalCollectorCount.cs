/*
 * Extends AchievementDeterminator with registration hooks, a build/dismantle callback, a
 * custom-event callback and a count check. Every method body is empty.
 */
using UnityEngine;

public class ACH_OrbitalCollectorCount : AchievementDeterminator
{
    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void OnBuildDismantleBuild(int planetId, int protoId, int entityId)
    {
    }

    /// <summary>
    /// Neither the GameScenarioLogic.ECustomEvent value nor the int parameter is read.
    /// </summary>
    public void NotifyCustomEventTriggered(GameScenarioLogic.ECustomEvent eType, int param)
    {
    }

    public void CheckBuildingCount()
    {
    }
}
