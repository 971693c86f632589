public class CargoTraffic
{
	// The prefab description of the belts of this traffic.
	public PrefabDesc prefabDesc;

	// The ticks a space laser sweep takes to cross its arc.
	public int beltSpeed;

	// The game this traffic belongs to.
	public GameData gameData;
}
