/// <summary>
/// Starmap object kinds where Enemy is 3, the bitwise union of EnemyHive and EnemyUnit.
/// </summary>
public enum EStarmapObjectType
{
	None = 0,
	EnemyHive = 1,
	EnemyUnit,
	LogisticShip = 4,
	Craft = 8,
	Enemy = 3
}
