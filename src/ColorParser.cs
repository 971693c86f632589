/*
 * Turns a hue-saturation pair into a colour at full brightness.
 */
using UnityEngine;

public class ColorParser
{
	public Color MySHToRGB(Vector2 hs)
	{
		return Color.HSVToRGB(hs.x, hs.y, 1f);
	}
}
