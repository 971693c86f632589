using System;
using UnityEngine;

// Group判定器基类
public class GD_Group : GoalDeterminator
{
    public bool isFinished;

    // The group's name, for its messages.
    public string Name;

    // The tech of the goal's first parameter is unlocked.
    public bool IsTechUnlocked => goalData.parameters.Length > 0 && gameData.history.TechUnlocked((int)goalData.parameters[0]);

    // Every child goal of the group is complete.
    public bool IsFullBuilded => Array.TrueForAll(goalData.children, (int id) => goalLogic.IsGoalComplete(id));

    // How many planets have a factory.
    public int GetBestCreatorFactoryCount()
    {
        return gameData.factoryCount;
    }

    // The planet the player stands on is an ice planet.
    public bool IsIce()
    {
        return gameData.localPlanet != null && gameData.localPlanet.type == EPlanetType.Ice;
    }

    // Sets the group's values to their start; false when the goal has no data to work on.
    public bool InitValues()
    {
        isFinished = false;
        return goalData != null;
    }

    public static bool IsSameClassOrSubclass(string className)
    {
        return asm.GetType(className).IsAssignableFrom(Type.GetType(className));
    }

    public static bool IsSubclass(string className)
    {
        return asm.GetType("GD_Group").IsAssignableFrom(asm.GetType(className)); // 父类名称固定为GD_Group
    }

    public override bool OnInit()
    {
        isFinished = false;
        return true;
    }

    public override void OnFree()
    {
        { }
    }

    public override void OnRegEvent()
    {
        OnGoalStageChanged_1 += OnGoalStageChanged;
    }

    // 注销事件
    public override void OnUnregEvent()
    {
        OnGoalStageChanged_1 -= OnGoalStageChanged;
    }

    // Target进度发生变化
    public virtual void OnGoalStageChanged(int _protoId, int _stage)
    {
    }

    // 其他判定器的判定方法
    public virtual void DetermineByOther(int _otherProtoId, int _stage)
    {

    }

    public virtual void OnGoalLevelChanged()
    {
    }

    // 根据子判定器刷新group目标状态
    public virtual void DetermineByChild()
    {
        int completeCount = 0;
        int queueCount = 0;
        for (int i = 0; i < goalData.children.Length; ++i)
        {
            GoalData child_td = goalSystem.determinators[goalData.children[i]].goalData;
            string className = child_td.className;
            if (goalData.curStage == EGoalStage.Queued)
            {
                if (!OnDetermineChild())
                    continue;
                switch (className)
                {
                    case "EGD_GroupConstructLargeDysonSphere":
                        continue;
                    default:
                        if (IsSubclass(className))
                        {
                            ((GD_Group)goalSystem.goalLogic.Determinator(goalData.children[i])).EnterQueueDetermine();
                        }
                        break;
                }
            }
            if (child_td.curStage == EGoalStage.Complete)
            {
                completeCount++;
                queueCount++;
            }
            else if (child_td.curStage == EGoalStage.Queued)
            {
                queueCount++;
            }
        }
        if (goalData.children.Length == completeCount && goalData.curStage <= EGoalStage.Queued)
        {
            Complete();
        }
        else if (goalData.children.Length == queueCount && goalData.curStage < EGoalStage.Queued)
        {
            EnterQueueDetermine();
        }
    }

    public virtual void ForceComplete()
    {

        if (goalData.parent.Length == 0)
        {
            { }
        }
        else
        {
            goalSystem.determinators[goalData.parent[0]].DetermineByChild();
        }
    }

    public virtual void ForceIgnore()
    {
        if (goalData.parent.Length == 0)
        {
        }
        else
        {
            goalSystem.determinators[goalData.parent[0]].DetermineByChild();
        }
    }

    // 设置直属子目标为指定状态
    public void DetermineAllChildStage(EGoalStage _targetStage = EGoalStage.Ignored)
    {
        if (goalData.children.Length > 0)
        {
            GoalData child_td;
            for (int i = 0; i < goalData.children.Length; ++i)
            {
                child_td = goalSystem.determinators[goalData.children[i]].goalData;
                child_td.curStage = _targetStage;
                goalSystem.determinators[goalData.children[i]].ExecuteCallback();
            }
        }
    }

    public void EnterQueueDetermine()
    {
        goalData.curStage = EGoalStage.Queued;
        OnEnterQueueDetermine();
    }

    public virtual void OnEnterQueueDetermine()
    {
    }

    public override void Determine()
    {
        isFinished = false;
        int completeNum = 0;
        if (!OnDetermineChild())
        {
            return;
        }
        for (int i = 0; i < goalData.children.Length; ++i)
        {
            GoalData child_td = goalSystem.determinators[goalData.children[i]].goalData;
            string className = child_td.className;
            // 只判定进入到队列后的目标
            if (child_td.curStage == EGoalStage.Queued)
            {
                switch (className)
                {
                    case "EGD_GroupConstructLargeDysonSphere":
                        continue;
                    default:
                        if (IsSubclass(className))
                        {
                            ((GD_Group)goalSystem.goalLogic.Determinator(goalData.children[i])).EnterQueueDetermine();
                        }
                        break;
                }
            }
            switch (className)
            {
                case "GD_GroupMineElectron":
                case "GD_GroupPlanetaryCoverage":
                    goalData.curStage = EGoalStage.Ignored;
                    break;
                default:
                    if (child_td.curStage == EGoalStage.Complete || child_td.isIgnored)
                    {
                        completeNum++;
                        continue;
                    }
                    break;
            }
        }

        if (goalData.isIgnored)
        {
        }
        else if (goalData.children.Length == completeNum && goalData.curStage != EGoalStage.Complete && completeNum > 0)
        {
            Complete();
            isFinished = true;
        }
        else if (goalData.children.Length == completeNum && goalData.curStage != EGoalStage.Complete)
        {
            goalData.curStage = EGoalStage.Incomplete;
        }
    }

    public virtual bool OnDetermineChild()
    {
        return false;
    }


    // What the group matched of the game: whether the tech of its goal is unlocked.
    public GoalMatchInfo matchInfo => new GoalMatchInfo { isTechUnlocked = IsTechUnlocked };

    // The player whose mecha the group watches.
    public Player people => gameData.mainPlayer;

    // The gamma production the group watches; nothing in the game sets it.
    public GammaData gammaData = new GammaData();

    // The group's countdown: shown or not, the tick it ends at, and the text beside it.
    public bool IsShowTimer;

    public double countdownEnd;

    public string detail;

    // The statistics type of the labs, as a goal's parameters name it.
    public const int EDS_LABORATORY_GE = 1;

    // Some building of the item set is unlocked by the techs researched.
    public bool FindAnyTechUnlockedBuilding()
    {
        foreach (ItemProto item in LDB.items.dataArray)
        {
            if (item.CanBuild && gameData.history.ItemUnlocked(item.ID))
            {
                return true;
            }
        }
        return false;
    }

    // The group's modules, by their place in the goal grid, and the group's own place.
    public GoalModule[] gomodules = new GoalModule[] { new GoalModule() };

    public int indexinGrid;

    // The group has a countdown running.
    public bool isDetermined;

    // The star the group watches, and the history whose planet shields it reads.
    public StarData starData => GD.Mgr.starData;

    public GameHistoryData gameHistoryData => gameData.history;

    public void OnComplete()
    {
        Complete();
    }
}
