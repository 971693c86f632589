/*
 * Holds what is needed to draw a ground enemy system's builders and trucks: builder instances,
 * truck segments and builder indices, argument and instance buffers, a mesh, materials and a
 * compute kernel.
 */
using UnityEngine;

public class EnemyDFGroundRenderer
{
	public EnemyDFGroundSystem enemySystem;

	public DFPatternBuilderInst[] builderArr;

	public ComputeBuffer builderBuffer;

	public int builderStride;

	public byte[] truckSegments;

	public ComputeBuffer truckSegmentBuffer;

	public int[] truckBuilderIndices;

	public ComputeBuffer truckBuilderIndicesBuffer;

	public int truckCapacity;

	public int truckInstStride;

	public uint[] truckArgArr;

	public ComputeBuffer truckArgBuffer;

	public ComputeBuffer truckInstBuffer;

	public Mesh truckMesh;

	public Material[] truckMats;

	public ComputeShader truckCullingShader;

	public static string truckCSKernelName;

	public int truckCSKernelId;

	public const int PROTO_TRUCK = 8131;

	public const int TRUCK_PER_SEGMENT = 3;

	public const int MAX_BASE_COUNT = 80;

	/// <summary>
	/// With MAX_BASE_COUNT this gives 80 × 80 = 6400 builders.
	/// </summary>
	public const int BUILDER_PER_BASE = 80;

	public uint truckCSThreads;
}
