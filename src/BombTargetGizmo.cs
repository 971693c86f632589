/// <summary>
/// A GizmoBase whose Reset override does nothing at all.
/// </summary>
public class BombTargetGizmo : GizmoBase
{
	public override void Reset()
	{
	}
}
