using System.Diagnostics;
using UnityEngine;

public static class VFDebug
{
	// The timers of the frame's parts (clock[2]: the UI).
	public static VFDebug.Clock[] clock = VFDebug.NewClocks(16);

	private static VFDebug.Clock[] NewClocks(int count)
	{
		VFDebug.Clock[] clocks = new VFDebug.Clock[count];
		for (int i = 0; i < count; i++)
		{
			clocks[i] = new VFDebug.Clock();
		}
		return clocks;
	}

	// The cube of the given size at the local position, drawn in the given colour through the matrix.
	public static void DrawCube(Matrix4x4 matrix, Vector3 center, float size, float duration, Color color)
	{
		float h = size * 0.5f;
		Vector3[] c = new Vector3[8];
		for (int i = 0; i < 8; i++)
		{
			Vector3 corner = center + new Vector3((i & 1) != 0 ? h : -h, (i & 2) != 0 ? h : -h, (i & 4) != 0 ? h : -h);
			c[i] = matrix.MultiplyPoint(corner);
		}
		for (int i = 0; i < 8; i++)
		{
			for (int bit = 1; bit < 8; bit <<= 1)
			{
				if ((i & bit) == 0)
				{
					UnityEngine.Debug.DrawLine(c[i], c[i | bit], color, duration);
				}
			}
		}
	}

	// The time spent between Begin and End, summed over the calls.
	public class Clock
	{
		private Stopwatch stopwatch = new Stopwatch();

		public void Begin()
		{
			this.stopwatch.Start();
		}

		public void End()
		{
			this.stopwatch.Stop();
		}

		public double milliseconds
		{
			get
			{
				return this.stopwatch.Elapsed.TotalMilliseconds;
			}
		}

		public void Reset()
		{
			this.stopwatch.Reset();
		}
	}
}
