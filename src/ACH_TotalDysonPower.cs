/*
 * Extends AchievementDeterminator with a long power field; init returns true and the tick override
 * ignores that field.
 */
using UnityEngine;

public class ACH_TotalDysonPower : AchievementDeterminator
{
    public long power;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }
}
