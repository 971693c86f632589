/// <summary>
/// Carries item and statistic targets and leaves the name empty; the patch check always passes, and
/// the first ignore check follows the IsAssemble flag on people.
/// </summary>
public class GD_GroupIntraplanetaryLogistics : GD_Group
{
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

        Name = "";

        return true;
    }

    public override void OnFree()
    {
    }

    public override bool OnPatchDetermine()
    {
        return true;
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        // A null people gives false through the null-conditional comparison.
        return people?.IsAssemble == true;
    }
}
