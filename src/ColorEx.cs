/*
 * Converts between colour forms: parses hex text, reads hue and saturation, swaps alpha, blends
 * toward white or black, and sets one HSV part of a Color32.
 */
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
		// Surrounding spaces and a leading '#' go, and six digits get full alpha, so "#336699"
		// reads as 336699FF.
		hex = hex.Trim().TrimStart('#');
		if (hex.Length == 6)
		{
			hex += "FF";
		}
		uint value;
		// Any other length or non-hex text gives clear, all channels zero.
		if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
		{
			return Color.clear;
		}
		// Bytes run red, green, blue, alpha from the top: 0x33 gives 51 / 255 = 0.2.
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

	// Lighter, darker, and a colour with one HSV part set (the editor's palette).
	public static Color Lighten(this Color c, float amount)
	{
		// Each unit of amount moves a quarter of the way, so 2 lands halfway; Lerp stops at 4.
		return Color.Lerp(c, Color.white, 0.25f * amount);
	}

	public static Color Darken(this Color c, float amount)
	{
		return Color.Lerp(c, Color.black, 0.25f * amount);
	}

	// The hue in degrees (0..360).
	public static void HueToColor(ref this Color32 c, int hue)
	{
		float h, s, v;
		Color.RGBToHSV(c, out h, out s, out v);
		ColorEx.Set(ref c, hue / 360f, s, v);
	}

	// The saturation in percent.
	public static void SaturationToColor(ref this Color32 c, int saturation)
	{
		float h, s, v;
		Color.RGBToHSV(c, out h, out s, out v);
		ColorEx.Set(ref c, h, saturation / 100f, v);
	}

	// The value in percent.
	public static void ValueToColor(ref this Color32 c, int value)
	{
		float h, s, v;
		Color.RGBToHSV(c, out h, out s, out v);
		ColorEx.Set(ref c, h, s, value / 100f);
	}

	private static void Set(ref Color32 c, float h, float s, float v)
	{
		byte a = c.a;
		// Repeat wraps hue into 0..1, so 360 lands on 0; saturation and value clamp, so 150%
		// becomes 1. Alpha is saved first since HSVToRGB gives opaque colours.
		c = Color.HSVToRGB(Mathf.Repeat(h, 1f), Mathf.Clamp01(s), Mathf.Clamp01(v));
		c.a = a;
	}
}
