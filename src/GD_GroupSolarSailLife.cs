/// <summary>
/// A group named "Solar sail Orbit" whose first ignore check passes for any nonzero targetMinutes;
/// a zero value keeps the group active.
/// </summary>
public class GD_GroupSolarSailLife : GD_Group
{
    public int targetMinutes;
    public int targetMinutes2;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Solar sail Orbit";

        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        if (targetMinutes == 0)
        {
            return false;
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
