/// <summary>
/// A group named "Micro-singularity Hologram Matrix" whose patch check and first ignore check both
/// return IsTechUnlocked; tick and release do nothing.
/// </summary>
public class GD_GroupInformationMatrix : GD_Group
{
    public int matrixItemId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Micro-singularity Hologram Matrix";

        return true;
    }

    public override void OnFree()
    {
    }

    public override bool OnPatchDetermine()
    {
        return IsTechUnlocked;
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        return IsTechUnlocked;
    }
}
