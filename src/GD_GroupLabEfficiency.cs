/// <summary>
/// Ignores the group only when no lab in any factory is researching with itemId in either of its
/// first two matrix point slots.
/// </summary>
public class GD_GroupLabEfficiency : GD_Group
{
    public int targetMinutes;
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int targetMinutes2;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "";

        return true;
    }

    public override bool OnDetermineIgnore1()
    {
        // A zero targetMinutes keeps the group active without scanning.
        if (targetMinutes == 0)
        {
            return false;
        }

        for (int i = gameData.factoryCount - 1; i >= 0; i--)
        {
            PlanetFactory factory = gameData.factories[i];

            // Index 0 is never visited, and only pool entries whose id equals their index are
            // examined.
            for (int j = factory.factorySystem.labCursor - 1; j >= 1; j--)
            {
                LabComponent labComponent = factory.factorySystem.labPool[j];
                if (labComponent.id == j)
                {
                    if (labComponent.techId > 0)
                    {
                        // Any lab with a tech set, a positive hashUp and itemId in slot 0 or 1
                        // ends the scan and keeps the group active.
                        if (labComponent.hashUp > 0 && (labComponent.matrixPoints[0] == itemId ||
                            labComponent.matrixPoints[1] == itemId))
                        {
                            return false;
                        }
                    }
                }
            }
        }

        return true;
    }

    public override bool OnDetermineIgnore2()
    {
        if (targetMinutes2 == 0)
        {
            return false;
        }

        return false;
    }
}
