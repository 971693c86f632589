public class StationComponent
{
	public int id;

	// An interstellar station, an orbital or vein collector.
	public bool isStellar;

	public bool isVeinCollector;

	public bool isCollector;

	// The ships the station has out at work.
	public ShipData[] workShipDatas = new ShipData[0];
}
