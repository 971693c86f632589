using UnityEngine;

// The pace of frames and logic frames: the frames drawn and the game ticks run so far, and their rates.
public static class FrameLogicLimiter
{
	// The frames drawn so far.
	public static int logicFrameCount
	{
		get
		{
			return Time.frameCount;
		}
	}

	// The logic frames (game ticks) run so far.
	public static double logicFrame
	{
		get
		{
			return (double)GameMain.fixedFrameCount;
		}
	}

	// The frame rate of the last frame; the logic rate is one tick a frame while the game runs.
	public static float realFPS
	{
		get
		{
			return (Time.unscaledDeltaTime > 0f) ? (1f / Time.unscaledDeltaTime) : 0f;
		}
	}

	public static float realUPS
	{
		get
		{
			return (GameMain.isRunning && !GameMain.isTimeFreeze) ? FrameLogicLimiter.realFPS : 0f;
		}
	}

	public static float fps
	{
		get
		{
			return FrameLogicLimiter.realFPS;
		}
	}

	public static float ups
	{
		get
		{
			return FrameLogicLimiter.realUPS;
		}
	}

	public static float targetFPS
	{
		get
		{
			return (Application.targetFrameRate > 0) ? (float)Application.targetFrameRate : 60f;
		}
	}

	public static float targetUPS
	{
		get
		{
			return GameMain.is120UPSFlag ? 120f : 60f;
		}
	}

	// The frames are drawn by the time renderer (advanced render mode).
	public static bool useTimeRenderer;
}
