/// <summary>
/// A GizmoBase whose Reset override does nothing.
/// </summary>
public class ModelGizmo : GizmoBase
{
	public override void Reset()
	{
	}
}
