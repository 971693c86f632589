/*
 * Extends AchievementDeterminator with event registration and an enemy-killed callback; OnInit
 * returns true and the other methods do nothing.
 */
using UnityEngine;

public class ACH_RelayKilledOnTheWay : AchievementDeterminator
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    /// <summary>
    /// enemyData is passed by ref, so a write here would reach the caller's variable; the empty
    /// body writes nothing.
    /// </summary>
    public void OnEnemyKilled(SkillTarget killer, ref EnemyData enemyData)
    {
    }
}
