/// <summary>
/// Goal determinator that describes an item target by id, count, stat type, stat level and a
/// storage flag. Determine calls CheckBuild and then CheckStorage, and both return false.
/// OnLoadDetermine reports true, and OnInit returns true.
/// </summary>
public class GD_ItemProduction : GoalDeterminator
{
    public int itemId;

    public long count;

    public int statType;

    public int statLevel;

    public bool checkStroage;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
        CheckBuild();
        CheckStorage();
    }

    public override bool OnLoadDetermine()
    {
        return true;
    }
    public bool CheckBuild()
    {
        return false;
    }

    public bool CheckStorage()
    {
        return false;
    }
}
