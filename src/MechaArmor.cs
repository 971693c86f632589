using System;
using System.Collections.Generic;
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
	}

	public MechaArmor(MechaArmor other)
	{
		this.boneArmors = new BoneArmor[MechaArmor.MAX_BONES];
		this.materials = new MechaMaterial[MechaArmor.MAX_MATS];
		this.nodes = new Dictionary<int, BoneArmor>();
		if (other == null)
		{
			return;
		}
		if (other.boneArmors != null)
		{
			for (int i = 0; i < other.boneArmors.Length && i < this.boneArmors.Length; i++)
			{
				if (other.boneArmors[i] != null)
				{
					this.boneArmors[i] = new BoneArmor(i, other.boneArmors[i]);
				}
			}
		}
		if (other.materials != null)
		{
			Array.Copy(other.materials, this.materials, Math.Min(other.materials.Length, this.materials.Length));
		}
		if (other.nodes != null)
		{
			foreach (KeyValuePair<int, BoneArmor> node in other.nodes)
			{
				bool isBone = node.Key >= 0 && node.Key < this.boneArmors.Length && this.boneArmors[node.Key] != null;
				this.nodes[node.Key] = isBone ? this.boneArmors[node.Key] : node.Value;
			}
		}
	}

	public const int kNullId = -1;
	public const int kBoneId = -2;

	public Dictionary<int, BoneArmor> nodes;

	[NonSerialized]
	public Transform transform;

	public BoneArmor[] boneArmors;
	public const int MAX_BONES = 256;

	public MechaMaterial[] materials;
	public const int MAX_MATS = 8;

	private Action<int> boneArmorChangeHandlers;
	private Action boneArmorArrayChangeHandlers;
	private Action materialChangeHandlers;
	private Action<int> boneMaterialChangeHandlers;
}
