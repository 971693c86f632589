// How near a planet is drawn and simulated: the levels below FarLod (0) are the near ones, loaded around the player.
public enum EPlanetRuntimeLODLevel
{
	FarLod = 1,
	// Drawn only as the base map, from afar.
	BaseMap = 2
}
