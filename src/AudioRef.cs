// A sound held in a pool: the pool and the sound's id there.
public struct AudioRef<T> where T : struct, IPoolElement
{
	public DataPool<T> pool;

	public int id;

	public AudioRef(DataPool<T> _pool, int _id)
	{
		this.pool = _pool;
		this.id = _id;
	}
}
