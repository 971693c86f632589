/// <summary>
/// Keeps a group whose first ignore check passes once the best creator factory count reaches
/// targetFactorySize; it never reports itself complete and has no tick or release work.
/// </summary>
public class GD_GroupElectromagnetism : GD_Group
{
    public int targetFactorySize = 6;
    public int matrixId = 9991;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Electromagnetism";

        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnDetermineChild()
    {
        // With no tech data loaded, no child is reported; otherwise a child needs IsAllTech for
        // this group and sandbox tools turned off.
        if (GD.Mgr.Tech?.I == null) return false;

        return GD.Mgr.IsAllTech(this) && GameMain.sandboxToolsEnabled == false;
    }

    public override bool OnDetermineComplete()
    {
        return false;
    }

    public override bool OnDetermineIgnore1()
    {
        return GetBestCreatorFactoryCount() >= targetFactorySize;
    }

    public bool ProductAnyBuilding()
    {
        return FindAnyTechUnlockedBuilding();
    }
}
