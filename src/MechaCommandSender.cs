/// <summary>
/// The panel that sent a MechaCommand: None or BoneInspectorFilter.
/// </summary>
public enum MechaCommandSender
{
	None,
	BoneInspectorFilter
}
