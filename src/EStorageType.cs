public enum EStorageType
{
	Default,
	Fuel,
	Ammo,
	Bomb,
	Fighter,
	DeliveryFiltered = 8,
	Filtered
}
