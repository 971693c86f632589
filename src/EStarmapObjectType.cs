public enum EStarmapObjectType
{
	EnemyHive = 1,
	EnemyUnit,
	LogisticShip = 4,
	Craft = 8,
	Enemy = 3
}
