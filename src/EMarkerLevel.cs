/// <summary>
/// Marker levels, ordered from Offline at 0 to EntireStarCluster at 5.
/// </summary>
public enum EMarkerLevel
{
	Offline,
	InSight,
	LocalPlanet,
	LocalPlanetarySystem,
	PartialStarCluster,
	EntireStarCluster
}
