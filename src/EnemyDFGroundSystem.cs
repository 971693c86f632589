public class EnemyDFGroundSystem
{
	public EnemyDFHiveSystem[] hives;
}
