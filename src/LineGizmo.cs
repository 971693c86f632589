/// <summary>
/// A gizmo type whose Reset override leaves every field as it was.
/// </summary>
public class LineGizmo : GizmoBase
{
	public override void Reset()
	{
	}
}
