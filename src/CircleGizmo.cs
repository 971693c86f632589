/// <summary>
/// A gizmo of the base kind whose Reset override is empty.
/// </summary>
public class CircleGizmo : GizmoBase
{
	public override void Reset()
	{
	}
}
