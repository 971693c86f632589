using System;

[Serializable]
public struct IntRange
{
	public int min;
	public int max;

	public static implicit operator IntRange(int value)
	{
		return new IntRange { min = value, max = value };
	}
}
