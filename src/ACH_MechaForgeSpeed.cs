/*
 * Extends AchievementDeterminator with a goalSpeed field that neither init nor the tick override
 * reads.
 */
using UnityEngine;

public class ACH_MechaForgeSpeed : AchievementDeterminator
{
    public int goalSpeed;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }
}
