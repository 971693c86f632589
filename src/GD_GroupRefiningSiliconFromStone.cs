/// <summary>
/// Holds patch, primary and secondary item and statistic targets. It always patches and is always
/// ignored on its second check, while the first waits for the best creator factory count to reach
/// targetFactoryCount.
/// </summary>
public class GD_GroupRefiningSiliconFromStone : GD_Group
{
    public int targetFactoryCount = 3;
    public int itemIdPatch;
    public long countPatch;
    public int statTypePatch;
    public int statLevelPatch;

    public int itemId;
    public long count;
    public int statType;
    public int statLevel;

    public int targetTechId;

    public int itemId2;
    public long count2;
    public int statType2;
    public int statLevel2;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "";

        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnPatchDetermine()
    {
        return true;
    }

    public override void OnEnterQueueDetermine()
    {
        // On entering the queue, passes gameData by reference to the module at indexinGrid in
        // gomodules.
        gomodules[indexinGrid].GetForMulFactory(ref gameData);
    }

    public override bool OnDetermineIgnore1()
    {
        return GetBestCreatorFactoryCount() >= targetFactoryCount;
    }

    public override bool OnDetermineIgnore2()
    {
        return true;
    }
}
