/// <summary>
/// Platform state area kinds, with None as the zero default.
/// </summary>
public enum EPlatformStateAreaType
{
	None,
	DFGroundBase,
	Ruin
}
