/// <summary>
/// Control panel enums; among the route types, None is -1, S2S is 0, and Max equals NormalLocal's
/// value of 4.
/// </summary>
public enum EUIControlPanelDispenserPanel
{
	None,
	Info,
	Route
}

public enum EUIControlPanelPlanetSortMethod
{
	None,
	Distance
}

public enum EUIControlPanelRouteType
{
	None = -1,
	S2S,
	A2A,
	Group,
	Normal,
	NormalLocal,
	Max = 4
}

public enum EUIControlPanelStationPanel
{
	None,
	Info,
	Setting,
	Transport,
	Route
}
