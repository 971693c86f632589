// A traffic monitor of a cargo traffic: its id, its entity, and the cargo flow it is set to over its period.
public struct MonitorComponent
{
	public int id;

	public int entityId;

	public int targetCargoBytes;

	public int periodTickCount;
}
