/*
 * Number helpers on double.
 */
using System;
using System.Runtime.CompilerServices;

public static class DoubleExtension
{
	// The first `digits` decimal places of the fractional part as an integer: 12.34567.DecPart(4)
	// is 3456. A negative number keeps the fraction above its floor, so -0.25.DecPart(2) is 75.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int DecPart(this double value, int digits)
	{
		double frac = value - Math.Floor(value);
		return (int)(frac * Math.Pow(10.0, digits));
	}
}
