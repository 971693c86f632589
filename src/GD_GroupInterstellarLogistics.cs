/// <summary>
/// Both checks compare the galactic transport's station capacity against targetTechId, so the group
/// patches and becomes ignored at the same moment.
/// </summary>
public class GD_GroupInterstellarLogistics : GD_Group
{
    public int targetTechId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Interstellar logistics";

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
        // Example: with targetTechId 10, a capacity of 9 fails and a capacity of 10 passes.
        return gameData.galacticTransport.stationCapacity >= targetTechId;
    }

    public override bool OnDetermineIgnore1()
    {
        return gameData.galacticTransport.stationCapacity >= targetTechId;
    }
}
