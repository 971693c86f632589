/*
 * Holds one space laser sweep's rendering data (an id, begin and end points, and a life count);
 * SetEmpty sets all four to zero.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SpaceLaserSweepRenderingData
{
	public int id;

	public Vector3 beginPos;

	public Vector3 endPos;

	public int life;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		id = 0;
		beginPos = Vector3.zero;
		endPos = Vector3.zero;
		life = 0;
	}
}
