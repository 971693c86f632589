/// <summary>
/// A GizmoBase whose Reset override does nothing at all.
/// </summary>
public class BoxGizmo : GizmoBase
{
	public override void Reset()
	{
	}
}
