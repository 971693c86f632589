/*
 * Drawing record for one laser shot: an id, begin and final positions and a life count. SetEmpty
 * zeroes all four.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SpaceLaserOneShotRenderingData
{
	public int id;

	public Vector3 beginPos;

	public Vector3 finalPos;

	public int life;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		id = 0;
		beginPos = Vector3.zero;
		finalPos = Vector3.zero;
		life = 0;
	}
}
