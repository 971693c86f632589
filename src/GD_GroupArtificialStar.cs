/*
 * Group goal that runs the base setup, then sets isLockChapterFinish on its goal data.
 */
using UnityEngine;

// 人工恒星目标判定器
public class GD_GroupArtificialStar : GD_Group
{
    public override bool OnInit()
    {
        // Base OnInit clears isFinished first; its result is not used.
        base.OnInit();
        goalData.isLockChapterFinish = true;
        return true;
    }

    public override void OnFree()
    {
        { }
    }
}
