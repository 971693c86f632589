/*
 * Holds a capacity value and a fixed array of ten shield resist entries; InitShieldTrack and Clear
 * set capacity back to 10, and Free drops the array.
 */
using System.Runtime.CompilerServices;

public class RuntimeShieldTrack
{
	public const int MAX_RESIST_COUNT = 10;

	public int capacity = 10;

	public int factoryCount;

	/// <summary>
	/// Sized to MAX_RESIST_COUNT when the object is built; SetCapacity changes capacity without
	/// resizing this array.
	/// </summary>
	public long[] shieldResist = new long[10];

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCapacity(int cap)
	{
		capacity = cap;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitShieldTrack()
	{
		Clear();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
		capacity = 10;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		shieldResist = null;
	}
}
