/// <summary>
/// Holds two sets of item and statistic targets and two factory-count thresholds, each compared
/// against the best creator factory count; the name is left empty after init.
/// </summary>
public class GD_GroupExploreAlienPlanet : GD_Group
{
    public int targetTechId;
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int matrixItemId;
    public int targetFactoryCount = 4;

    public int itemId2;
    public long count2;
    public int statType2;
    public int statLevel2;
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

    public override bool OnDetermineIgnore1()
    {
        // The thresholds are crossed: the first ignore check uses targetFactoryCount2 and the
        // second uses targetFactoryCount, both 4 by default.
        return GetBestCreatorFactoryCount() >= targetFactoryCount2;
    }

    public override bool OnDetermineIgnore2()
    {
        return GetBestCreatorFactoryCount() >= targetFactoryCount;
    }
}
