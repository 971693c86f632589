public class Mutex
{
	public int mutex;

	// Waits until the mutex is free and takes it.
	public bool WaitOne()
	{
		while (System.Threading.Interlocked.CompareExchange(ref this.mutex, 1, 0) != 0)
		{
			System.Threading.Thread.Yield();
		}
		return true;
	}

	public void ReleaseMutex()
	{
		System.Threading.Interlocked.Exchange(ref this.mutex, 0);
	}
}
