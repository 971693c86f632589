/*
 * A seeded pseudo-random generator with the subtractive algorithm of the old framework generator
 * (Knuth's method with a 55-entry table), so that one seed gives the same sequence on every
 * runtime. World generation draws from it.
 */
using System;

/// <summary>
/// An EAM_ class of its own is not involved here; the generator keeps its whole state in the
/// 56-slot table and two cursors, so seeding fully decides every later draw.
/// </summary>
public class DotNet35Random
{
	private const int MBIG = int.MaxValue;

	private const int MSEED = 161803398;

	private int inext;

	private int inextp;

	private int[] SeedArray = new int[56];

	public DotNet35Random() : this(Environment.TickCount)
	{
	}

	public DotNet35Random(int Seed)
	{
		// Math.Abs(int.MinValue) throws OverflowException, so that one seed is mapped to
		// int.MaxValue first.
		int num = (Seed == int.MinValue) ? int.MaxValue : Math.Abs(Seed);
		int num2 = MSEED - num;
		this.SeedArray[55] = num2;
		int num3 = 1;
		for (int i = 1; i < 55; i++)
		{
			// 21 * i mod 55 scatters the fills over the table: i = 1, 2, 3 write slots 21, 42 and
			// 8.
			int num4 = 21 * i % 55;
			this.SeedArray[num4] = num3;
			num3 = num2 - num3;
			if (num3 < 0)
			{
				num3 += MBIG;
			}
			num2 = this.SeedArray[num4];
		}
		// Four passes subtract the entry 31 places further on, wrapping within slots 1 to 55, to
		// mix the seed into every slot.
		for (int j = 1; j < 5; j++)
		{
			for (int k = 1; k < 56; k++)
			{
				this.SeedArray[k] -= this.SeedArray[1 + (k + 30) % 55];
				if (this.SeedArray[k] < 0)
				{
					this.SeedArray[k] += MBIG;
				}
			}
		}
		this.inext = 0;
		// The two cursors stay 21 apart; each draw advances both, wrapping 56 back to 1.
		this.inextp = 21;
	}

	protected virtual double Sample()
	{
		// The factor is 1 / int.MaxValue, and draws stay below int.MaxValue, so the result lies in
		// [0, 1).
		return (double)this.InternalSample() * 4.656612875245797E-10;
	}

	private int InternalSample()
	{
		int num = this.inext;
		int num2 = this.inextp;
		if (++num >= 56)
		{
			num = 1;
		}
		if (++num2 >= 56)
		{
			num2 = 1;
		}
		int num3 = this.SeedArray[num] - this.SeedArray[num2];
		// A difference of exactly int.MaxValue is pulled down by one so Sample never reaches 1.
		if (num3 == MBIG)
		{
			num3--;
		}
		if (num3 < 0)
		{
			num3 += MBIG;
		}
		this.SeedArray[num] = num3;
		this.inext = num;
		this.inextp = num2;
		return num3;
	}

	public virtual int Next()
	{
		return this.InternalSample();
	}

	public virtual int Next(int minValue, int maxValue)
	{
		if (minValue > maxValue)
		{
			throw new ArgumentOutOfRangeException("minValue");
		}
		long num = (long)maxValue - (long)minValue;
		// Ranges over int.MaxValue, such as Next(int.MinValue, int.MaxValue) spanning 2^32 - 1,
		// are added in long; equal bounds give minValue.
		if (num <= int.MaxValue)
		{
			return (int)(this.Sample() * (double)num) + minValue;
		}
		return (int)((long)(this.Sample() * (double)num) + (long)minValue);
	}

	public virtual int Next(int maxValue)
	{
		if (maxValue < 0)
		{
			throw new ArgumentOutOfRangeException("maxValue");
		}
		// Next(0) always returns 0.
		return (int)(this.Sample() * (double)maxValue);
	}

	public virtual double NextDouble()
	{
		return this.Sample();
	}
}
