// The enemies of a factory, and the targets that its defense sets against them.
public class EnemyPool
{
	public MilitaryTargetPool targetPool = new MilitaryTargetPool();

	// The factory's enemy records by id.
	public EnemyData[] buffer = new EnemyData[8];

	public ref EnemyData this[int index]
	{
		get
		{
			return ref this.buffer[index];
		}
	}

	// The pool read as its records.
	public static implicit operator EnemyData[](EnemyPool pool)
	{
		return pool.buffer;
	}
}
