// The state a scene puts a hive's turret in.
public enum EEnemyTurretState
{
	Idle
}
