/// <summary>
/// The kind of a MechaCommand: None, FilterProtoSelect or FilterRemove.
/// </summary>
public enum MechaCommandType
{
	None,
	FilterProtoSelect,
	FilterRemove
}
