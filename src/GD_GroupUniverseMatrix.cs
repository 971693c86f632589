/// <summary>
/// A group named "Universe Matrix" that logs a release entry to GD_TimeTracker when freed and
/// returns IsFullBuilded from both its patch check and its first ignore check.
/// </summary>
public class GD_GroupUniverseMatrix : GD_Group
{
    public int matrixItemId;
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Universe Matrix";

        return true;
    }

    public override void OnFree()
    {
        GD_TimeTracker.Track("Release " + Name, 0);
    }

    public override bool OnPatchDetermine()
    {
        return IsFullBuilded;
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        return IsFullBuilded;
    }
}
