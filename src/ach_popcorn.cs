/*
 * Extends AchievementDeterminator with a oneHitKill int; its only override, OnInit, returns true.
 */
using UnityEngine;

public class ACH_Popcorn : AchievementDeterminator
{
    public int oneHitKill;

    public override bool OnInit()
    {
        return true;
    }
}
