/// <summary>
/// Storage delivery modes, where None is 0, Supply is 1 and Demand is 2.
/// </summary>
public enum EStorageDeliveryMode
{
	None,
	Supply,
	Demand
}
