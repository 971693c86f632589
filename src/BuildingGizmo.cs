/// <summary>
/// A gizmo of the base kind whose Reset override is empty.
/// </summary>
public class BuildingGizmo : GizmoBase
{
	public override void Reset()
	{
	}
}
