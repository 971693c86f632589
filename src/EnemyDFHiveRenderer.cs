/*
 * Gathers a space hive's live builders into a flat instance array for drawing. Init sizes the
 * array from the hive's builder pool, Update refills it from that pool and the sector's enemy
 * pool, and Free drops the references, after which Update must not run.
 */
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

	public int builderCount;

	// The renderer of the model's hive at the index.
	public void Init(SectorModel _model, EnemyDFHiveSystem _hive, int _hiveIndex)
	{
		this.model = _model;
		this.hive = _hive;
		this.hiveIndex = _hiveIndex;
		// There is one slot per pool buffer entry, so every live builder fits.
		this.builderArr = new DFPatternBuilderInst[this.hive.builders.buffer.Length];
		this.builderCount = 0;
	}

	public void Free()
	{
		this.builderArr = null;
		this.builderCount = 0;
		this.hive = null;
		this.model = null;
	}

	// The hive's builders as they stand: one instance each (its proto, builder id and the place of its enemy).
	public void Update()
	{
		DataPool<EnemyBuilderComponent> builders = this.hive.builders;
		// The pool may have grown since Init. The array is then replaced, dropping old contents
		// that this pass rewrites anyway.
		if (this.builderArr.Length < builders.buffer.Length)
		{
			this.builderArr = new DFPatternBuilderInst[builders.buffer.Length];
		}
		EnemyData[] enemyPool = this.model.sector.enemyPool;
		this.builderCount = 0;
		// Slot 0 is skipped. A slot is live only when its stored id equals its index, so a freed
		// slot, such as id 0 at index 5, is passed over.
		for (int i = 1; i < builders.cursor; i++)
		{
			ref EnemyBuilderComponent builder = ref builders.buffer[i];
			if (builder.id != i)
			{
				continue;
			}
			// Live builders are packed from index 0. Entries past builderCount keep stale data
			// from earlier passes.
			ref DFPatternBuilderInst inst = ref this.builderArr[this.builderCount++];
			inst.protoId = (uint)builder.protoId;
			inst.instId = (uint)builder.id;
			inst.pos = (Vector3)enemyPool[builder.enemyId].pos;
			// The rotation is always identity. Only the enemy's position places the builder.
			inst.rot = Quaternion.identity;
		}
	}
}
