// The game's object list panel: its inspector tree lists bone inspectors.
public class UIObjListPanel : ManualBehaviour
{
	public UIInspectorTree inspectorTree;
}
