/// <summary>
/// Ignored on the first check once the best creator factory count reaches targetFactoryCount
/// (default 5), and never ignored on the second.
/// </summary>
public class GD_GroupUniverseExploration : GD_Group
{
    public int targetFactoryCount = 5;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Universe Exploration";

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
        return GetBestCreatorFactoryCount() >= targetFactoryCount;
    }

    public override bool OnDetermineIgnore2()
    {
        return false;
    }
}
