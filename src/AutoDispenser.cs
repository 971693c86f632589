/// <summary>
/// The dispensers of the local factory checked before the item icon of a dispenser window hands items on.
/// </summary>
public static class AutoDispenser
{
	// A dispenser whose entity is gone is marked invalid.
	public static void CheckValid()
	{
		PlanetFactory factory = (GameMain.data != null && GameMain.data.localPlanet != null) ? GameMain.data.localPlanet.factory : null;
		if (factory == null)
		{
			return;
		}
		for (int i = 1; i < factory.transport.dispenserCursor; i++)
		{
			DispenserComponent dispenser = factory.transport.dispenserPool[i];
			if (dispenser != null)
			{
				dispenser.isInvalid = factory.entityPool[dispenser.entityId].id != dispenser.entityId;
			}
		}
	}
}
