/// <summary>
/// Holds patch and standard item and statistic targets with several factory-count thresholds;
/// patching waits on tech 3119, and the two ignore checks compare the best creator factory count
/// with different thresholds.
/// </summary>
public class GD_GroupMechaCruise : GD_Group
{
    public int targetFactoryCountPatch = 5;
    public int targetFactoryCount_1Path = 7;
    
    public int itemIdPatch;
    public long countPatch;
    public int statTypePatch;
    public int statLevelPatch;
    
    public int targetFactoryCount = 4;
    public int targetFactoryCount_1 = -1;
    
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int targetFactoryCount2 = 4;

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
        return gameData.history.tech[3119].Unlocked();
    }


    public override bool OnDetermineIgnore1()
    {
        // Uses targetFactoryCount_1Path (default 7), not targetFactoryCountPatch: a best count of
        // 6 keeps the group active and 7 ignores it.
        return GetBestCreatorFactoryCount() >= targetFactoryCount_1Path;
    }

    public override bool OnDetermineIgnore2()
    {
        return GetBestCreatorFactoryCount() >= targetFactoryCount;
    }
}
