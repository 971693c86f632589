using UnityEngine;

/// <summary>
/// Values the shaders share: the grid of the globe views' screen (columns and rows the screen is divided in).
/// </summary>
public static class globalShader
{
	public static Vector2 globeGrid = new Vector2(1f, 1f);
}
