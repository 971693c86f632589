/*
 * Parses comma-separated numbers into floats with the invariant culture, so a dot is the decimal
 * mark whatever the system locale.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

public static class VFEncoding
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float[] ParseFloats(string s)
	{
		// "1.5, 2" gives {1.5, 2}, because FastParseFloat trims each part before parsing it.
		string[] parts = s.Split(',');
		float[] result = new float[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			result[i] = VFEncoding.FastParseFloat(parts[i]);
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float FastParseFloat(string s)
	{
		return float.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
