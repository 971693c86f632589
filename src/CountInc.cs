using System.Runtime.CompilerServices;

public struct CountInc
{
	public int count;

	public int inc;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CountInc(int _count, int _inc)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(int _add_count, int _add_inc)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(int _add_count)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetZero()
	{
		throw null;
	}

	public int incLevel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public int incArrows
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int CompareByCount(CountInc lhs, CountInc rhs)
	{
		throw null;
	}
}
