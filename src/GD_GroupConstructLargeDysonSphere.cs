/// <summary>
/// Group determinator whose init always succeeds and whose free does nothing; all else comes from
/// GD_Group.
/// </summary>
public class GD_GroupConstructLargeDysonSphere : GD_Group
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
        { }
    }

}
