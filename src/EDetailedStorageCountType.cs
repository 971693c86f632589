/// <summary>
/// Storage count kinds with None at -1, five real kinds at 0 to 4, and Max at 5.
/// </summary>
public enum EDetailedStorageCountType
{
	None = -1,
	Storage = 0,
	LogisticsStorage = 1,
	Path = 2,
	Other = 3,
	Player = 4,
	Max = 5
}
