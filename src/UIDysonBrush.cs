/// <summary>
/// Base for every brush: shared editor, toolbox, sphere and layer.
/// </summary>
public abstract class UIDysonBrush : ManualBehaviour
{
	public UIDysonEditor editor;

	public UIDEToolbox toolbox;

	public DysonSphere dysonSphere;

	public DysonSphereLayer layer;

	public string brushName;

	public string brushMode;

	// The brush opens under the name, in the mode.
	public void _Open(string name, string mode)
	{
		this.brushName = name;
		this.brushMode = mode;
		this._Open();
	}
}
