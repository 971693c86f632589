/*
 * Extends AchievementDeterminator with an EStarType field; neither init nor tick reads it.
 */
using UnityEngine;

public class ACH_SailAroundStar : AchievementDeterminator
{
    public EStarType type;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }
}
