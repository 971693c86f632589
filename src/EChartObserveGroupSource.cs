// Where a storage chart takes the facilities it observes from.
public enum EChartObserveGroupSource
{
	Window,
	Radar,
	StationSelected,
	LinkedSelfDispensers
}
