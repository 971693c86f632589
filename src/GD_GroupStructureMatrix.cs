/// <summary>
/// Holds patch, primary and secondary item and statistic targets. It logs a release entry to
/// GD_TimeTracker when freed, patches and passes its first ignore check on IsFullBuilded, and
/// passes the second on IsTechUnlocked.
/// </summary>
public class GD_GroupStructureMatrix : GD_Group
{
    public int itemIdPatch;
    public long countPatch;
    public int statTypePatch;
    public int statLevelPatch;

    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int matrixItemId;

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

        Name = "Dyson Sphere Program";

        return true;
    }

    public override void OnFree()
    {
        // The logged label includes Name, so its text depends on OnInit having run.
        GD_TimeTracker.Track("Release " + Name, 0);
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnPatchDetermine()
    {
        return IsFullBuilded;
    }

    public override bool OnDetermineIgnore1()
    {
        return IsFullBuilded;
    }

    public override bool OnDetermineIgnore2()
    {
        return IsTechUnlocked;
    }
}
