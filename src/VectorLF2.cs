/*
 * A two-component vector of doubles, for motion that float would round away.
 */
using System;

[Serializable]
public struct VectorLF2
{
	public double x;

	public double y;

	public VectorLF2(double x, double y)
	{
		this.x = x;
		this.y = y;
	}

	/// <summary>
	/// Sums and differences are taken per component in double, so small steps added to large values
	/// keep their digits.
	/// </summary>
	public static VectorLF2 operator +(VectorLF2 a, VectorLF2 b)
	{
		return new VectorLF2(a.x + b.x, a.y + b.y);
	}

	public static VectorLF2 operator -(VectorLF2 a, VectorLF2 b)
	{
		return new VectorLF2(a.x - b.x, a.y - b.y);
	}

	public static VectorLF2 operator *(VectorLF2 a, double d)
	{
		return new VectorLF2(a.x * d, a.y * d);
	}

	/// <summary>
	/// Dividing by zero throws nothing in double: (1, 0) / 0 gives (+Infinity, NaN).
	/// </summary>
	public static VectorLF2 operator /(VectorLF2 a, double d)
	{
		return new VectorLF2(a.x / d, a.y / d);
	}
}
