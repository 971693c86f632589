/// <summary>
/// A group named "Gravity Matrix" whose patch check and first ignore check both return
/// IsTechUnlocked; its tick and release hooks do nothing.
/// </summary>
public class GD_GroupGravityMatrix : GD_Group
{
    public int matrixItemId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Gravity Matrix";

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
        return IsTechUnlocked;
    }

    public override bool OnDetermineIgnore1()
    {
        return IsTechUnlocked;
    }
}
