using System;
using System.Globalization;
using System.Runtime.CompilerServices;

/// <summary>
/// Array and text helpers.
/// </summary>
public static class Utils
{
	/// <summary>
	/// The number in plain digits, as labels show it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string IntToString(int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Sets every element to zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetArrayZero(int[] array)
	{
		if (array != null)
		{
			Array.Clear(array, 0, array.Length);
		}
	}

	/// <summary>
	/// Copies source into the front of target, as much as both hold.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetArraySafe(int[] target, int[] source)
	{
		if (target == null || source == null)
		{
			return;
		}
		Array.Copy(source, target, Math.Min(target.Length, source.Length));
	}

	// The text in the colour (hex RRGGBB) as rich text.
	public static string ConnectColor(string text, string hex)
	{
		return "<color=#" + hex + ">" + text + "</color>";
	}
}
