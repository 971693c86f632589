using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Named timing samples: Begin opens a sample, End closes the last one opened and adds its time, in
/// milliseconds, to the total kept under its name.
/// </summary>
public static class Profile
{
	private static readonly Stack<KeyValuePair<string, long>> open = new Stack<KeyValuePair<string, long>>();

	public static readonly Dictionary<string, double> totals = new Dictionary<string, double>();

	public static void Begin(string name)
	{
		Profile.open.Push(new KeyValuePair<string, long>(name, Stopwatch.GetTimestamp()));
	}

	public static void End()
	{
		if (Profile.open.Count == 0)
		{
			return;
		}
		KeyValuePair<string, long> sample = Profile.open.Pop();
		double ms = (double)(Stopwatch.GetTimestamp() - sample.Value) * 1000.0 / (double)Stopwatch.Frequency;
		double total;
		Profile.totals.TryGetValue(sample.Key, out total);
		Profile.totals[sample.Key] = total + ms;
	}
}
