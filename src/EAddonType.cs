/// <summary>
/// Three addon kinds, with None as the zero default.
/// </summary>
public enum EAddonType
{
	None,
	Belt,
	Storage
}
