using System.Collections.Generic;

/// <summary>
/// Orders the station inspector's routes: those of the inspected station's planet first, then the nearer stations.
/// </summary>
public partial class StationRouteResultComparer : IComparer<StationRouteResult>
{
	public int Compare(StationRouteResult a, StationRouteResult b)
	{
		bool aLocal = a.planetId == this.inspectorPlanetId;
		bool bLocal = b.planetId == this.inspectorPlanetId;
		if (aLocal != bLocal)
		{
			return aLocal ? -1 : 1;
		}
		return a.distanceToInspectorStationSqr.CompareTo(b.distanceToInspectorStationSqr);
	}
}
