// The enemies of a factory, and the targets that its defense sets against them.
public class EnemyPool
{
	public MilitaryTargetPool targetPool = new MilitaryTargetPool();
}
