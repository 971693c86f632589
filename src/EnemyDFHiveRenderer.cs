using UnityEngine;

public class EnemyDFHiveRenderer
{
	public SectorModel model;

	public EnemyDFHiveSystem hive;

	public DFPatternBuilderInst[] builderArr;

	public ComputeBuffer builderBuffer;

	public int builderStride;

	public int[] antBuilderIndices;

	public ComputeBuffer antBuilderIndicesBuffer;

	public ComputeBuffer antSegmentBuffer;

	public int antCapacity;

	public int antInstStride;

	public int antLodCount;

	public uint[] antArgArr;

	public ComputeBuffer antArgBuffer;

	public ComputeBuffer[] antInstBuffer;

	public Mesh[] antMesh;

	public Material[][] antMats;

	public ComputeShader antCullingShader;

	public static string antCSKernelName;

	public int antCSKernelId;

	public uint antCSThreads;

	public int hiveIndex;

	public const int PROTO_ANT = 8117;

	public const int ANT_PER_SEGMENT = 3;
}
