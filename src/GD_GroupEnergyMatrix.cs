/// <summary>
/// A group named "Energy Matrix" that logs a release entry to GD_TimeTracker when freed; its patch
/// check and first ignore check both return IsFullBuilded.
/// </summary>
public class GD_GroupEnergyMatrix : GD_Group
{
    public int targetTechId;
    public int matrixItemId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Energy Matrix";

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
