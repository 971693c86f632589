using UnityEngine;

public static class ColorExtension
{
	// "#RRGGBBAA".
	public static string ToHex(this Color color)
	{
		Color32 c = color;
		return "#" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + c.a.ToString("X2");
	}

	// Whether the colour's luminance is over half.
	public static bool IsBright(this Color color)
	{
		return 0.299f * color.r + 0.587f * color.g + 0.114f * color.b > 0.5f;
	}
}
