/*
 * A serializable pair of integer coordinates, set together through the constructor.
 */
using System;

[Serializable]
public struct IntVector2
{
	public int x;
	public int y;

	public IntVector2(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}
