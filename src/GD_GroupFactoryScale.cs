/// <summary>
/// A group named "Blueprint" with only init naming and an empty release hook.
/// </summary>
public class GD_GroupFactoryScale : GD_Group
{
    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Blueprint";

        return true;
    }

    public override void OnFree()
    {
    }
}
