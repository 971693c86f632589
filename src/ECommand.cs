/// <summary>
/// Seven command kinds, with None as the zero default.
/// </summary>
public enum ECommand
{
	None,
	Move,
	Follow,
	Mine,
	Hand,
	Build,
	Plant
}
