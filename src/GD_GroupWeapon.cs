/// <summary>
/// Patches once tech 3308 is unlocked; the first ignore check passes then too, or when the
/// information value of this frame's optimal generation reaches targetTechId times 1000.
/// </summary>
public class GD_GroupWeapon : GD_Group
{
    public int modelIndexPatch;
    public int countPatch;
    public int statLevelPatch;

    public int targetTechId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Photon energy";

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
        return gameData.history.tech[3308].Unlocked();
    }

    public override bool OnDetermineIgnore1()
    {
        // A zero targetTechId keeps the group active even if tech 3308 is unlocked.
        if (targetTechId == 0)
        {
            return false;
        }

        // Example: a targetTechId of 5 needs a value of at least 5000.
        var isFinishedTech = gameData.statistics.energyDistributeThisFrame.optimalGenerate.information >=
                             targetTechId * 1000.0;
        return gameData.history.tech[3308].Unlocked() || isFinishedTech;
    }
}
