/*
 * Holds the resolution lists the display options choose from: three static lists keep raw, merged
 * and windowed sets of entries, each entry a width and height with two refresh rates, and helpers
 * map a display mode to its list and convert an entry to the engine's own Resolution.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class GameResolutions
{
	/// <summary>
	/// One listed display mode: its size in pixels with a raw and a formatted refresh rate.
	/// </summary>
	public struct Resolution
	{
		public int width;

		public int height;

		public RefreshRate rawRefreshRate;

		public RefreshRate formattedRefreshRate;
	}

	public static List<Resolution> rawResolutions;

	public static List<Resolution> mergedResolutions;

	public static List<Resolution> windowedResolutions;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void InitResolutions()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<Resolution> GetResolutions(EOptionDisplayMode optionDisplayMode)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UnityEngine.Resolution ToEngineResolution(this Resolution gameResolution)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int ResolutionCompare(Resolution lhs, Resolution rhs)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static RefreshRate DoubleToRefreshRate(double rate)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static uint GCD(uint a, uint b)
	{
		throw null;
	}
}
