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

	// The most of the range in use at once: its max.
	public int limit
	{
		get
		{
			return this.max;
		}
		set
		{
			this.max = value;
		}
	}
}
