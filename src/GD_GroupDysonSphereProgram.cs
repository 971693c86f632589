/// <summary>
/// Group determinator that adds nothing to GD_Group and so behaves exactly as the base class.
/// </summary>
public class GD_GroupDysonSphereProgram : GD_Group
{
}
