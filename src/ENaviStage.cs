/// <summary>
/// Navigation stages, with None at 0 and Approaching at 6.
/// </summary>
public enum ENaviStage
{
	None,
	Departure,
	OriginOrbit,
	AccOrbit,
	Space,
	DestOrbit,
	Approaching
}
