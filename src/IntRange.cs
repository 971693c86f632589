using System;

[Serializable]
public struct IntRange
{
	public int min;
	public int max;
}
