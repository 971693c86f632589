using System;
using UnityEngine;

// The time the frames and ticks cost: the cost of the last logic tick, the cold (spare) time summed up, and
// the budget a tick has at the game's tick rate.
public class FrameTimeSystem
{
	public double coldDuration;

	public double logicDuration;

	public double gameTickPerFrame = 1.0;

	public double increasedTheoricTimeUPS = 60.0;

	public double fixedDeltaTimeMs
	{
		get
		{
			return (double)Time.fixedDeltaTime * 1000.0;
		}
	}

	public double maxAllocatedMsPerTick
	{
		get
		{
			return 1000.0 / this.increasedTheoricTimeUPS;
		}
	}

	public float actualTargetFPS
	{
		get
		{
			return FrameLogicLimiter.targetFPS;
		}
	}

	// The wall clock.
	public DateTime realtimeSinceStartup
	{
		get
		{
			return DateTime.Now;
		}
	}

	// A frame's real time and the share of it the logic had (in 1/10000 ms): the logic's cost in ms, and the
	// rest of the tick's budget added to the cold time.
	public void AddTimeCost(double realtimePerFrame, double logicShare)
	{
		this.logicDuration = logicShare * 0.0001;
		this.coldDuration += Math.Max(0.0, this.maxAllocatedMsPerTick - this.logicDuration);
	}
}
