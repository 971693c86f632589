using UnityEngine;

/// <summary>
/// The entities of a factory by the grid cell (CargoTraffic.kGridLength a side) their place falls in.
/// </summary>
public class DispenserSegmentAnchor
{
	public PlanetFactory factory;

	public DispenserSegmentAnchor(PlanetFactory _factory)
	{
		this.factory = _factory;
	}

	// The entity whose place falls in the cell, 0 where none does (or there is no factory).
	public int SafeGet(int x, int y, int z)
	{
		if (this.factory == null)
		{
			return 0;
		}
		for (int i = 1; i < this.factory.entityCursor; i++)
		{
			Vector3 pos = this.factory.entityPool[i].pos;
			if (this.factory.entityPool[i].id == i && (int)(pos.x / CargoTraffic.kGridLength + 0.5) == x && (int)(pos.y / CargoTraffic.kGridLength + 0.5) == y && (int)(pos.z / CargoTraffic.kGridLength + 0.5) == z)
			{
				return i;
			}
		}
		return 0;
	}
}
