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
			this._rendererArrayLength = Mathf.Max(value, 1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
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
		return this.objectRenderers[modelIndex];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int AddModel(int modelIndex, int objId, int astroId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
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
