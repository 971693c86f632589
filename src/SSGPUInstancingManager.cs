/*
 * Space-sector counterpart of the planet manager. It holds one SpaceObjectRenderer per model
 * index, LOD and type tables of the same length, and one indirect-argument buffer with
 * kModelArgLength uints per model. Init allocates all of these and turns on the enemy and craft
 * flags. Free releases the renderers and the buffer, and Reset zeroes the tables.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SSGPUInstancingManager
{
	public SectorModel sectorModel;

	public ComputeBuffer argBuffer;

	public uint[] _tmpArgArray;

	public const int kModelArgLength = 100;

	private int _rendererArrayLength;

	public int[] lodCounts;

	public int[] rendererTypes;

	public EObjectType[] objectTypes;

	public PrefabDesc[] prefabDescs;

	public SpaceObjectRenderer[] objectRenderers;

	public int[] objRendererRefreshPool;

	public int objRendererRefreshCursor;

	public int objRendererRefreshCapacity;

	public bool disableRelays;

	public bool renderEnemy;

	public bool renderCraft;

	public const int kMinModelIndex = 273;

	public int rendererArrayLength
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._rendererArrayLength;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// Clamped to at least 1.
			this._rendererArrayLength = Mathf.Max(value, 1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		this.renderEnemy = true;
		this.renderCraft = true;
		// 6000 renderers, so argBuffer holds 600,000 uints of 4 bytes, and model m's slot starts
		// at m × 100.
		this.rendererArrayLength = 6000;
		this.lodCounts = new int[this.rendererArrayLength];
		this.rendererTypes = new int[this.rendererArrayLength];
		this.objectTypes = new EObjectType[this.rendererArrayLength];
		this.prefabDescs = new PrefabDesc[this.rendererArrayLength];
		this.objectRenderers = new SpaceObjectRenderer[this.rendererArrayLength];
		this._tmpArgArray = new uint[SSGPUInstancingManager.kModelArgLength];
		this.argBuffer = new ComputeBuffer(this.rendererArrayLength * SSGPUInstancingManager.kModelArgLength, 4, ComputeBufferType.IndirectArguments);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		if (this.objectRenderers != null)
		{
			for (int i = 0; i < this.objectRenderers.Length; i++)
			{
				// Null entries are skipped by the null-conditional call. The array is dropped
				// afterwards, so Init must run again before renderers can be looked up.
				this.objectRenderers[i]?.Free();
			}
			this.objectRenderers = null;
		}
		if (this.argBuffer != null)
		{
			this.argBuffer.Release();
			this.argBuffer = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		// The fixed bound of 6000 matches Init's length, so Init must come first. Renderers and
		// prefab descriptors stay in place.
		for (int i = 0; i < 6000; i++)
		{
			this.lodCounts[i] = 0;
			this.rendererTypes[i] = 0;
			this.objectTypes[i] = EObjectType.None;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public SpaceObjectRenderer GetObjectRenderer(int modelIndex)
	{
		// Returns null for a model with no renderer; an index outside 0 to 5999 throws.
		return this.objectRenderers[modelIndex];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int AddModel(int modelIndex, int objId, int astroId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		// Returns -1 regardless of input, so no instance index is produced.
		return -1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveObjectModelUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveModel(int modelIndex, int modelId, bool setBuffer = true)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemovePrebuildModel(int modelIndex, int modelId, bool setBuffer = true)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetObjRefreshCapacity(int newCapacity)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AlterModel(int modelIndex, int modelId, int objId, int astroId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncAllGPUBuffer()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Render()
	{
	}
}
