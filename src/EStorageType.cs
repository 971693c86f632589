public enum EStorageType
{
	Default,
	Fuel,
	Ammo,
	Bomb,
	Fighter,
	DeliveryFiltered = 8,
	Filtered,
	// What the route entries pass to PlanetFactory.SetPilerConfig.
	Trash
}
