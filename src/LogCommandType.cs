/// <summary>
/// Two values: None, the default zero value, and Mirror.
/// </summary>
public enum LogCommandType
{
	None,
	Mirror
}
