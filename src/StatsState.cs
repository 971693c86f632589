/*
 * Keeps long records by name in one shared instance; MakeRecord scales a float to a long for
 * Generate, which overwrites any earlier value under that key.
 */
using System;
using System.Collections.Generic;

public class StatsState
{
	public static StatsState inst = new StatsState();

	public Dictionary<string, long> records = new Dictionary<string, long>();

	// The value at the precision of one byte of fraction (1/256).
	public float EstimateAve_Byte(float value)
	{
		return (float)Math.Round((double)value * 256.0) / 256f;
	}

	public void Generate(string key, long record)
	{
		this.records[key] = record;
	}

	public static long MakeRecord(float value, int scale)
	{
		// For example, 1.5 at scale 100 gives 150.
		return (long)Math.Round((double)value * (double)scale);
	}
}
