/*
 * Base class of the goal determinators. It holds the goal data, the goal system and logic, and the
 * message texts, and it moves a goal between stages. Enable, Ignore, EnterQueueDetermine and
 * Complete set curStage and then call ExecuteCallback, which raises OnGoalStageChanged_1, so
 * listeners hear each of these changes. Subclasses override the virtual Determine and On* checks.
 * DetermineOnPatch and DetermineOnLoad turn those checks into the patchIgnore and onloadIgnore
 * flags, and the parameter getters choose between the goal's two parameter sets by level.
 */
using System;
using System.Reflection;
using UnityEngine;

// 核心类：目标判定器（基类）
public class GoalDeterminator : DeterminatorBase
{
    /// <summary>
    /// Shared by all determinators. It is set on the first read of goalData to the assembly of the
    /// running class, and GD_Group's type lookups depend on it.
    /// </summary>
    public static Assembly asm;
    public GoalSystem goalSystem;
    public GoalLogic goalLogic;

    /// <summary>
    /// Backing field of goalData.
    /// </summary>
    private GoalData td;

    // The texts of the goal's message: the determinators fill them, Complete stamps the time in the last one.
    public string[] broadcastMessageParams = new string[11];

    // What the last determination found.
    public EGoalState _determineState;

    // Raised with the goal id and its new stage whenever a goal's stage changes.
    public static event Action<int, int> OnGoalStageChanged_1;

    // The history's tech unlock, as the determinators listen to it.
    public static event Action<int, int, bool> GameHistoryData_SetTechUnlocked
    {
        // Adding a handler needs GameMain.history; removing one skips a null history.
        add
        {
            GameMain.history.onTechUnlocked += value;
        }
        remove
        {
            if (GameMain.history != null)
            {
                GameMain.history.onTechUnlocked -= value;
            }
        }
    }

    // A blueprint used: the paste tool's paste (the browser's paste and import raise nothing yet).
    public static event Action<BlueprintData> UIBlueprintBrowser_doPasteAct
    {
        add
        {
            BuildTool_BlueprintPaste.onPasted += value;
        }
        remove
        {
            BuildTool_BlueprintPaste.onPasted -= value;
        }
    }

    public static event Action<BlueprintData> UIBlueprintBrowser_Paste;

    public static event Action<BlueprintData> UIBlueprintBrowser_BlueprintImported;

    // The goal enters the queue of the goals shown.
    public void EnterQueueDetermine()
    {
        goalData.curStage = EGoalStage.Queued;
        ExecuteCallback();
    }

    /// <summary>
    /// Passes the goal id and curStage as an int; with no listeners, nothing happens.
    /// </summary>
    public void ExecuteCallback()
    {
        if (OnGoalStageChanged_1 != null)
        {
            OnGoalStageChanged_1(goalData.protoId, (int)goalData.curStage);
        }
    }

    // Success once every tech is researched, nothing left to unlock.
    public EGoalState LeftTechMaxed()
    {
        // Returns _RESERVE_ at the first tech that is not unlocked, without checking the rest.
        TechProto[] techs = LDB.techs.dataArray;
        for (int i = 0; i < techs.Length; i++)
        {
            if (!gameData.history.TechUnlocked(techs[i].ID))
            {
                return EGoalState._RESERVE_;
            }
        }
        return EGoalState.Success;
    }

    public GoalData goalData
    {
        get
        {
            if(asm == null)
            {
                asm = this.GetType().Assembly;
            }

            return td;
        }

        set
        {
            td = value;
        }
    }

    /// <summary>
    /// True for stages strictly between None and Ignored, by the enum's order.
    /// </summary>
    public bool isInitedAndNotFinished => goalData.curStage > EGoalStage.None && goalData.curStage < EGoalStage.Ignored;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public void Enable()
    {
        // Only an ignored goal is reset to Incomplete; any other stage is left as it is.
        if (goalData.isIgnored)
        {
            goalData.curStage = EGoalStage.Incomplete;
            ExecuteCallback();
        }
    }

    public void Ignore()
    {
        goalData.curStage = EGoalStage.Ignored;
        ExecuteCallback();
    }

    public void Complete()
    {
        // Returning early keeps the first completion time and avoids a second stage event.
        if (goalData.curStage == EGoalStage.Complete)
        {
            return;
        }

        goalData.curStage = EGoalStage.Complete;
        // Seconds since the Unix epoch in UTC, stored as text in message slot 10.
        broadcastMessageParams[10] = (DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds.ToString();
        ExecuteCallback();
    }

    public void DetermineOnPatch()
    {
        // A false patch check sets patchIgnore and notifies the goal system; a true one clears the
        // flag.
        if (OnPatchDetermine())
        {
            goalData.patchIgnore = false;
        }
        else
        {
            goalData.patchIgnore = true;
            goalSystem.OnStarPatchDetermined();
        }
    }

    public void DetermineOnLoad()
    {
        if (!OnLoadDetermine())
        {
            goalData.onloadIgnore = true;
        }
        else
        {
            goalData.onloadIgnore = false;
        }
    }

    public virtual void Determine()
    {
    }

    /// <summary>
    /// The base checks all return false, so a class that overrides none of them fails both the
    /// patch and the load checks.
    /// </summary>
    public virtual bool OnPatchDetermine()
    {
        return false;
    }

    public virtual bool OnLoadDetermine()
    {
        return false;
    }

    public virtual bool OnDetermineComplete()
    {
        return false;
    }

    public virtual bool OnDetermineIgnore1()
    {
        return false;
    }

    public virtual bool OnDetermineIgnore2()
    {
        return false;
    }

    public long GetParam(int index)
    {
        // Levels 0 and 1 read parameters, and level 2 and above read parameters2. Example:
        // curLevel 2 with index 0 reads parameters2[0].
        return goalData.curLevel < 2 ? goalData.parameters[index] : goalData.parameters2[index];
    }

    public long GetIgnoreParam(int index, int level)
    {
        long result;

        // Level 0 reads parameters; every other level, including the final branch, reads
        // parameters2.
        if (level == 0)
        {
            result = goalData.parameters[index];
        }
        else if (level == 1)
        {
            result = goalData.parameters2[index];
        }
        else
        {
            result = goalData.parameters2[index];
        }

        return result;
    }

    public long GetPatchIgnoreParam(int index)
    {
        return goalData.parameters[index];
    }

    public long GetPatchCompleteParam(int index)
    {
        return goalData.parameters[index];
    }

    public long GetEnterQueueParam(int index)
    {
        // Unlike GetParam, level 1 already reads parameters2 here.
        return goalData.curLevel == 0 ? goalData.parameters[index] : goalData.parameters2[index];
    }

    public long GetOnLoadIgnoreParam(int index)
    {
        return goalData.parameters[index];
    }


}
