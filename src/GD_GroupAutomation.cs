/*
 * Group determinator whose goals compare factory and oil counts from the goal logic against
 * targets taken from the goal's two parameter sets. OnInit fills an empty parameter set with
 * defaults and caches the first entry of each set as targetFactorySize and targetFactorySize2.
 * OnDetermineIgnore1 picks a check by proto id. OnDetermineIgnore2 reads the level-chosen ignore
 * parameter for one proto id. Each tick hands over to GD_Group's Determine.
 */
using System;
using UnityEngine;

public class GD_GroupAutomation : GD_Group
{
    /// <summary>
    /// First entry of parameters, read again at the start of each OnDetermineIgnore1 call, so a
    /// later change to parameters takes effect there.
    /// </summary>
    public int targetFactorySize;
    /// <summary>
    /// First entry of parameters2, read only in OnInit.
    /// </summary>
    public int targetFactorySize2;
    public override bool OnInit()
    {
        targetFactorySize = 0;
        targetFactorySize2 = 0;
        try
        {
            // An empty set gets the defaults, so the index 0 reads below stay in range. A null set
            // throws here, and the catch below only logs it.
            if (goalData.parameters.Length < 1)
            {
                goalLogic.LogMsg($"模板参数不足，无法识别目标{goalData.protoId},载入参数默认值");
                goalData.parameters = new long[] { 1000, 1200, 5 };
            }
            if (goalData.parameters2.Length < 1)
            {
                goalLogic.LogMsg($"模板参数不足，无法识别目标{goalData.protoId},载入参数默认值");
                goalData.parameters2 = new long[] { 1000, 1200, 5 };
            }
        }
        catch(Exception e)
        {
            // The failure is logged and not rethrown, so init goes on to the reads below.
            goalLogic.LogErr($"Init第一块异常！{e.Message} \n{e.StackTrace}");
        }
        // Convert.ToInt32 throws OverflowException for a value outside the int range.
        targetFactorySize = Convert.ToInt32(goalData.parameters[0]);
        targetFactorySize2 = Convert.ToInt32(goalData.parameters2[0]);
        return true;
    }

    public override void OnFree()
    {
        { }
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    /// <summary>
    /// Returns false once the goal is complete or its count has reached the target, and true
    /// otherwise. A customData value of 0 returns true before any check. Example: a target of 1000
    /// with factorySize 1200 gives false.
    /// </summary>
    public override bool OnDetermineIgnore1()
    {
        targetFactorySize = Convert.ToInt32(goalData.parameters[0]);
        if (goalData.customData != null)
        {
            if (goalData.customData.ToDouble() == 0)
            {
                return true;
            }
        }
        switch (goalData.protoId)
        {
            // A target of 0 or less returns true at once, without looking at completion.
            case ELGS._Group_X_Automation_X_Main_Automation_X_2:
                if (targetFactorySize > 0)
                {
                    if (goalLogic.IsGoalComplete(goalData.protoId))
                    {
                        return false;
                    }
                    if (goalLogic.factorySize >= targetFactorySize)
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
                break;
            // The same check as the case above, against targetFactorySize2.
            case ELGS._Group_X_Automation_X_Main_Automation_X_3:
                if (targetFactorySize2 > 0)
                {
                    if (goalLogic.IsGoalComplete(goalData.protoId))
                    {
                        return false;
                    }
                    if (goalLogic.factorySize >= targetFactorySize2)
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
                break;
            // The final goal compares the oil well count with the first parameter instead of the
            // factory size.
            case ELGS._Group_X_Automation_X_Main_Automation_X_Final:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return false;
                }
                if (goalLogic.oilWellNum >= Convert.ToInt32(goalData.parameters[0]))
                {
                    return false;
                }
                break;
            // Any other proto id compares the oil extraction count with the first parameter.
            default:
                if (goalLogic.IsGoalComplete(goalData.protoId))
                {
                    return false;
                }
                if (goalLogic.oilExtractNum >= Convert.ToInt32(goalData.parameters[0]))
                {
                    return false;
                }
                break;
        }
        return true;
    }

    public override bool OnDetermineIgnore2()
    {
        switch (goalData.protoId)
        {
            case ELGS._Group_X_Buildings_X_Automation_X_Advanced_Oil_Extraction:
                // GetIgnoreParam reads parameters at level 0 and parameters2 at any other level. A
                // nonzero first entry returns true.
                return GetIgnoreParam(0, goalData.curLevel).ToInt() != 0;
            default:
                return false;
        }
    }
}
