/// <summary>
/// A group named "Veins Utilization" with only init naming and an empty release hook.
/// </summary>
public class GD_GroupRareMining : GD_Group
{
    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Veins Utilization";

        return true;
    }

    public override void OnFree()
    {
    }
}
