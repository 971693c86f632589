// The kind of target a scene turns a hive's turret on.
public enum EnemyTargetType
{
	None,
	Base
}
