/// <summary>
/// A ship dock of an interstellar station: the station its ship serves (galactic id) and the ship itself.
/// </summary>
public struct ShipDock
{
	public int otherGId;

	public ShipData shipData;
}
