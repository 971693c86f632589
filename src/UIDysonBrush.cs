/// <summary>
/// Base for every brush: shared editor, toolbox, sphere and layer.
/// </summary>
public abstract class UIDysonBrush : ManualBehaviour
{
	public UIDysonEditor editor;

	public UIDEToolbox toolbox;

	public DysonSphere dysonSphere;

	public DysonSphereLayer layer;
}
