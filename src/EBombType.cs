/// <summary>
/// Four bomb kinds, with None as the zero default.
/// </summary>
public enum EBombType
{
	None,
	Liquid,
	ExplosiveUnit,
	EMCapusle
}
