/// <summary>
/// The first ignore check passes on IsTechUnlocked when matrixItemId is set; otherwise it passes
/// once the current level of tech state 15000 reaches protoId.
/// </summary>
public class GD_GroupProliferator : GD_Group
{
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;
    public int matrixItemId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Proliferator";

        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        if (matrixItemId > 0)
        {
            if (IsTechUnlocked)
            {
                return true;
            }
        }
        else
        {
            var idx = gameData.history.techStates[15000].curLevel;
            // Example: with protoId 2, level 1 keeps the group active and level 2 or higher
            // ignores it.
            if (idx >= protoId)
            {
                return true;
            }
        }

        return false;
    }
}
