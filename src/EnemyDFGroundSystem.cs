public class EnemyDFGroundSystem
{
	public EnemyDFHiveSystem[] hives;

	// The enemies on the ground, by id; nothing in the game fills it.
	public EnemyData[] pool;
}
