/*
 * Holds one batch of belt anchors, their per-node state, pool counters, GPU buffers and material.
 */
using UnityEngine;

public struct BeltAnchor
{
	public float t;

	public Vector3 pos;

	public Quaternion rot;

	/// <summary>
	/// 32 is the byte size of one anchor: 4 for t, 12 for pos and 16 for rot.
	/// </summary>
	public const int dataLen = 32;
}

public class BeltRenderingBatch
{
	public int batchIndex;

	public int nodeWidth;

	public BeltAnchor[] nodePool;

	public float[] statePool;

	public int nodeCursor;

	public int nodeCapacity;

	public int[] nodeRecycle;

	public int nodeRecycleCursor;

	public ComputeBuffer anchorBuffer;

	public ComputeBuffer stateBuffer;

	public ComputeBuffer argBuffer;

	public uint[] argArray;

	public Material beltMat;
}
