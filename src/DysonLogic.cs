/// <summary>
/// The work of the field generator window on a Dyson node of an architecture assembler: the window, the factory
/// and the node it is made for.
/// </summary>
public class DysonLogic
{
	public UIFieldGeneratorWindow window;

	public int factoryIndex;

	public int nodeId;

	public DysonLogic(UIFieldGeneratorWindow window, int factoryIndex, int nodeId)
	{
		this.window = window;
		this.factoryIndex = factoryIndex;
		this.nodeId = nodeId;
	}
}
