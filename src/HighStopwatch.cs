/*
 * Times an interval with the system's high-resolution timestamp. Duration reads zero until Begin
 * has run.
 */
using System.Diagnostics;

public class HighStopwatch
{
	public long startTimestamp;

	public bool running;

	public void Begin()
	{
		this.startTimestamp = Stopwatch.GetTimestamp();
		this.running = true;
	}

	// Milliseconds since Begin.
	public long Duration
	{
		get
		{
			if (!this.running)
			{
				return 0L;
			}
			// Ticks are multiplied by 1000 before dividing by Frequency, so whole milliseconds
			// survive the integer division.
			return (Stopwatch.GetTimestamp() - this.startTimestamp) * 1000L / Stopwatch.Frequency;
		}
	}
}
