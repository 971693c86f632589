/// <summary>
/// A group with empty event hooks and an empty DetermineByOther, so the patch check is its only
/// logic.
/// </summary>
public class GD_GroupGroundFoundation : GD_Group
{
    public int otherProtoId;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        return true;
    }

    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public override bool OnPatchDetermine()
    {
        // Fails only for proto 3001 when IsIce() is true; every other proto passes.
        return (3001 == protoId && IsIce()) == false;
    }


    public override void DetermineByOther(int _otherProtoId, int _stage)
    {
    }
}
