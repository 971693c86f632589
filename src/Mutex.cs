public class Mutex
{
	public int mutex;

	public Mutex()
	{
	}

	public Mutex(bool initiallyOwned)
	{
		this.mutex = initiallyOwned ? 1 : 0;
	}

	// Tries to take the mutex until the timeout (in milliseconds) runs out; tells whether it was taken.
	public bool WaitOne(int millisecondsTimeout, bool exitContext)
	{
		long end = System.Environment.TickCount64 + millisecondsTimeout;
		while (System.Threading.Interlocked.CompareExchange(ref this.mutex, 1, 0) != 0)
		{
			if (System.Environment.TickCount64 >= end)
			{
				return false;
			}
			System.Threading.Thread.Yield();
		}
		return true;
	}

	// Waits until the mutex is free and takes it.
	public bool WaitOne()
	{
		while (System.Threading.Interlocked.CompareExchange(ref this.mutex, 1, 0) != 0)
		{
			System.Threading.Thread.Yield();
		}
		return true;
	}

	// Done with the mutex: it is left free.
	public void Dispose()
	{
		System.Threading.Interlocked.Exchange(ref this.mutex, 0);
	}

	public void ReleaseMutex()
	{
		System.Threading.Interlocked.Exchange(ref this.mutex, 0);
	}
}
