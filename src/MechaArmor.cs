using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MechaArmor : BinaryData
{

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateBone(int boneId, int voxelsize, Vector3Int initbox)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ReattachBone(int boneId)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyBone(int boneId)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RegisterBoneEvent(int boneId)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnregisterBoneEvent(int boneId)
	{
		throw null;
	}

	public event Action<int> onBoneArmorChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			throw null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			throw null;
		}
	}

	public event Action onBoneArmorArrayChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			throw null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBoneArmorDataChange(int boneId)
	{
		throw null;
	}

	public event Action onMaterialChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			throw null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			throw null;
		}
	}

	public event Action<int> onBoneMaterialChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			throw null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetMaterial(int channel, int matProtoId)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBoneMaterialChange(int boneId)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyBoneArmorArrayChange()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MechaArmor()
	{
		throw null;
	}

	public BoneArmor[] boneArmors;
	public const int MAX_BONES = 256;

	public MechaMaterial[] materials;
	public const int MAX_MATS = 8;

	private Action<int> boneArmorChangeHandlers;
	private Action boneArmorArrayChangeHandlers;
	private Action materialChangeHandlers;
	private Action<int> boneMaterialChangeHandlers;
}
