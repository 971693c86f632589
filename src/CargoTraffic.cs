public class CargoTraffic
{
	// The prefab description of the belts of this traffic.
	public PrefabDesc prefabDesc;
}
