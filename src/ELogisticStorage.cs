/// <summary>
/// Logistic storage role, where None is 0, Supply is 1 and Demand is 2.
/// </summary>
public enum ELogisticStorage
{
	None,
	Supply,
	Demand
}
