using System;
using System.Globalization;

public static class MathEx
{
	public static float Pow(this float x, float y)
	{
		return (float)Math.Pow((double)x, (double)y);
	}

	// The number of bits under the highest set bit of the value: floor(log2(value)), 0 for values below 2.
	public static int RottenBits(long value)
	{
		int bits = 0;
		while (value > 1L)
		{
			value >>= 1;
			bits++;
		}
		return bits;
	}

	// Parses a hexadecimal string ("0x" prefix, '_' separators and surrounding blanks allowed) into the value;
	// the value is left as it was when the string is not a valid 32-bit hexadecimal number.
	public static bool StrongTry_HexStrToUInt32(ref this uint value, string str)
	{
		if (str == null)
		{
			return false;
		}
		string s = str.Trim().Replace("_", string.Empty);
		if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
		{
			s = s.Substring(2);
		}
		uint result;
		if (s.Length == 0 || !uint.TryParse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out result))
		{
			return false;
		}
		value = result;
		return true;
	}
}
