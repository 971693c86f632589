using UnityEngine;

// A cell position on the dashboard grid.
public struct Vec2i
{
	public int x;

	public int y;

	public static Vec2i zero
	{
		get
		{
			return default(Vec2i);
		}
	}

	public static implicit operator Vector2Int(Vec2i v)
	{
		return new Vector2Int(v.x, v.y);
	}
}
