/*
 * Extends AchievementDeterminator with registration hooks and a build callback taking planet,
 * proto and entity ids, all with empty bodies.
 */
using UnityEngine;

public class ACH_ThereIsNoWind : AchievementDeterminator
{
    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void OnBuild(int planetId, int protoId, int entityId)
    {
    }
}
