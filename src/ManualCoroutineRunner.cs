using System.Collections;
using System.Collections.Generic;

// Coroutines stepped by hand, one step each time MoveNext is called (UIRunner does so once a frame).
// It counts as true while it has a coroutine running.
public class ManualCoroutineRunner
{
	public readonly List<IEnumerator> routines = new List<IEnumerator>();

	public void Start(IEnumerator routine)
	{
		if (routine != null)
		{
			this.routines.Add(routine);
		}
	}

	public void StopAll()
	{
		this.routines.Clear();
	}

	// Steps every running coroutine once (a nested one is stepped in its place); the ended ones are dropped.
	public bool MoveNext()
	{
		for (int i = this.routines.Count - 1; i >= 0; i--)
		{
			IEnumerator routine = this.routines[i];
			if (routine.Current is IEnumerator inner && inner.MoveNext())
			{
				continue;
			}
			if (!routine.MoveNext())
			{
				this.routines.RemoveAt(i);
			}
		}
		return this.routines.Count > 0;
	}

	public static implicit operator bool(ManualCoroutineRunner runner)
	{
		return runner != null && runner.routines.Count > 0;
	}
}
