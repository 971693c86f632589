/*
 * Determinator that checks, each tick, a tech named by the goal's first parameter. The goal
 * completes when the tech is current or queued and is either unlocked or has progress. In every
 * other case the goal is ignored.
 */
using UnityEngine;

public class GD_TechInQueue : GoalDeterminator
{
    public int techId;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    public override void Determine()
    {
        // GetParam reads parameters below level 2 and parameters2 from level 2 on.
        techId = GetParam(0).ToInt();
        TechProto techProto = LDB.techs.Select(techId);
        if (techProto == null)
        {
            Ignore();
            return;
        }
        GameMain gameMain = GameMain.instance;
        if (gameMain == null)
        {
            return;
        }
        GameHistoryData gameHistoryData = GameMain.history;
        int queueIndex = System.Array.IndexOf(gameHistoryData.techQueue, techId);
        // A tech that is neither current nor in the queue ignores the goal.
        if (gameHistoryData.currentTech != techId && queueIndex == -1)
        {
            Ignore();
            return;
        }

        TechState techState = gameHistoryData.techStates[techId];
        if (techState.unlocked)
        {
            Complete();
        }
        else if(!techState.curLevelTime.Equals(techState.unlockTime))
        {
            Complete();
        }
        else
        {
            Ignore();
        }
        
    }

}
