/// <summary>
/// All three checks share CheckUpgradeTech, which passes once the tech is unlocked and the max
/// level of the tech state at protoId reaches statLevel.
/// </summary>
public class GD_GroupUpgrade : GD_Group
{
    public int itemId;
    public long count;
    public int statType;
    public int statLevel;

    public int itemId2;
    public long count2;
    public int statType2;
    public int statLevel2;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Upgrade Technology";

        return true;
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        return CheckUpgradeTech();
    }

    public override bool OnDetermineIgnore2()
    {
        return CheckUpgradeTech();
    }

    public override bool OnPatchDetermine()
    {
        return CheckUpgradeTech();
    }

    public bool CheckUpgradeTech()
    {
        if (matchInfo.isTechUnlocked == false)
        {
            return false;
        }

        // Example: statLevel 3 with maxLevel 2 gives 1 and fails; a maxLevel of 3 or more gives 0
        // or less and passes.
        var make = statLevel - gameData.history.techStates[protoId].maxLevel;
        return make <= 0;
    }
}
