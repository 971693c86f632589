using System.Globalization;
using UnityEngine;

public static class ColorEx
{
	public static Color RGBAHex(string hex)
	{
		if (hex == null)
		{
			return Color.clear;
		}
		hex = hex.Trim().TrimStart('#');
		if (hex.Length == 6)
		{
			hex += "FF";
		}
		uint value;
		if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
		{
			return Color.clear;
		}
		return new Color((float)((value >> 24) & 0xFF) / 255f, (float)((value >> 16) & 0xFF) / 255f, (float)((value >> 8) & 0xFF) / 255f, (float)(value & 0xFF) / 255f);
	}

	public static Vector2 ToHSV2(this Color color)
	{
		float h;
		float s;
		float v;
		Color.RGBToHSV(color, out h, out s, out v);
		return new Vector2(h, s);
	}

	public static Color WithA(this Color color, float a)
	{
		color.a = a;
		return color;
	}
}
