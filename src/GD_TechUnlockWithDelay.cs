/// <summary>
/// Determinator for a goal that waits on a tech reaching a level and then on its child goals. Each
/// tick, Determine completes a goal that is already complete, and completes at once for tech id 0.
/// It ignores the goal while the tech is not unlocked at that level and moves an Incomplete goal to
/// Queued. For a Queued goal it sets the swarm's process offset from research time and then checks
/// the children. The tech unlock event completes a Queued goal only when the tech and level match
/// what Determine last cached, so Determine must run first to fill them.
/// </summary>
public class GD_TechUnlockWithDelay : GoalDeterminator
{
    public int techId;
    public int level;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnRegEvent()
    {
        GameHistoryData_SetTechUnlocked += OnTechUnlock;
    }

    public override void OnUnregEvent()
    {
        GameHistoryData_SetTechUnlocked -= OnTechUnlock;
    }

    public override void OnGameTick(long gameTick)
    {
        Determine();
    }

    public override void Determine()
    {
        if (goalLogic.IsGoalComplete(goalData.protoId))
        {
            // Complete does nothing for a stage already Complete, so repeated ticks raise no
            // further event here.
            Complete();
        }
        else
        {
            GameMain gameMain = GameMain.instance;
            if (gameMain == null)
            {
                return;
            }
            techId = GetParam(0).ToInt();
            if (techId == 0)
            {
                Complete();
                return;
            }
            level = GetParam(1).ToInt();
            // Decides between the queue path and Ignore.
            bool flag = GameMain.history.TechUnlockedAtLevel(techId, level);
            if (flag)
            {
                switch (goalData.curStage)
                {
                    case EGoalStage.Incomplete:
                        EnterQueueDetermine();
                        break;
                    case EGoalStage.Queued:
                        // The offset is applied to the swarm of Dyson sphere 0.
                        DysonSphere dysonSphere = GameMain.data.dysonSpheres[0];
                        TechProto techProto = LDB.techs.Select(techId);
                        if (techProto != null)
                        {
                            TechState techState = GameMain.history.techStates[techId];
                            float num = techState.curLevelTimeSpend;
                            // Example: a TimeSpend of 3600 at level 1 gives 7200, passed as 36000,
                            // and 1000 time spent is passed as 5000.
                            int num2 = techProto.TimeSpend * (1 + level);
                            dysonSphere.swarm.SetProcessPointOffset((int)(num * 5f), num2 * 5);
                        }
                        // Completes the goal once every child goal is complete.
                        DetermineByChild();
                        break;
                }
            }
            else
            {
                Ignore();
            }
            // Raised after every branch, including Ignore and EnterQueueDetermine, which raise it
            // themselves, so listeners can receive the same stage twice.
            ExecuteCallback();
        }
    }

    public void OnTechUnlock(int _techId, int _level, bool _unlockedDirect)
    {
        // Reacts only in the Queued stage. techId and level hold the values Determine last read.
        if (goalData.curStage == EGoalStage.Queued && techId == _techId && _level == level)
        {
            Complete();
        }
    }

    // The goal is determined by its child goals: complete once every one is (at once when it has none).
    public void DetermineByChild()
    {
        for (int i = 0; i < goalData.children.Length; i++)
        {
            if (!goalLogic.IsGoalComplete(goalData.children[i]))
            {
                return;
            }
        }
        Complete();
    }
}
