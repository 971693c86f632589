// Where a fleet's trip goes: through space or down to land.
public enum EStationFleet
{
	SPACE,
	LAND
}
