/*
 * A value pair of an item count and its summed spray points (inc), added to in place, with the
 * average level per item worked out from the two and a comparer that orders pairs by count.
 */
using System.Runtime.CompilerServices;

public struct CountInc
{
	public int count;

	public int inc;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CountInc(int _count, int _inc)
	{
		this.count = _count;
		this.inc = _inc;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(int _add_count, int _add_inc)
	{
		this.count += _add_count;
		this.inc += _add_inc;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(int _add_count)
	{
		this.count += _add_count;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetZero()
	{
		this.count = 0;
		this.inc = 0;
	}

	public int incLevel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// the spray level each item carries on average, rounded down
			return (this.count > 0) ? (this.inc / this.count) : 0;
		}
	}

	public int incArrows
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// one arrow per level up to three
			int level = this.incLevel;
			// For count 2 and inc 9 the level is 4, shown as 3; a count of 0 gives level 0.
			return (level > 3) ? 3 : level;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int CompareByCount(CountInc lhs, CountInc rhs)
	{
		return lhs.count.CompareTo(rhs.count);
	}
}
