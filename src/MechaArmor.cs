/*
 * Holds a mecha's armor as MAX_BONES BoneArmor slots indexed by bone id, a nodes dictionary that
 * mirrors the filled slots, and MAX_MATS material slots. CreateBone and Import subscribe each bone
 * they place, so a bone's data or material notice comes back out of this object's events with the
 * bone id. Adding, removing or resetting bones raises onBoneArmorArrayChange. Init must run before
 * Reset, CreateBone or SetMaterial; Import runs it itself. Export writes the materials with
 * presence flags, then only the filled bone slots, each after its index.
 */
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
		this.boneArmors = new BoneArmor[MechaArmor.MAX_BONES];
		this.materials = new MechaMaterial[MechaArmor.MAX_MATS];
		for (int i = 0; i < this.materials.Length; i++)
		{
			this.materials[i] = new MechaMaterial();
		}
		this.nodes = new Dictionary<int, BoneArmor>();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}
	/// <summary>
	/// Each bone is unsubscribed before its slot is cleared, because UnregisterBoneEvent reads the
	/// bone from the slot and would throw on null. One array-change event follows the whole pass.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		for (int i = 0; i < this.boneArmors.Length; i++)
		{
			if (this.boneArmors[i] != null)
			{
				this.UnregisterBoneEvent(i);
				this.boneArmors[i] = null;
			}
		}
		this.nodes.Clear();
		this.NotifyBoneArmorArrayChange();
	}

	/// <summary>
	/// The bone is stored before RegisterBoneEvent, which reads it back from boneArmors; boneId
	/// must lie within the array.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateBone(int boneId, int voxelsize, Vector3Int initbox)
	{
		BoneArmor bone = new BoneArmor(boneId);
		bone.SetSize(initbox.x, initbox.y, initbox.z, voxelsize);
		this.boneArmors[boneId] = bone;
		this.nodes[boneId] = bone;
		this.RegisterBoneEvent(boneId);
		this.NotifyBoneArmorArrayChange();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ReattachBone(int boneId)
	{
		throw null;
	}
	/// <summary>
	/// The slot must hold a bone, since UnregisterBoneEvent dereferences it; an empty slot throws
	/// before anything is cleared.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyBone(int boneId)
	{
		this.UnregisterBoneEvent(boneId);
		this.boneArmors[boneId] = null;
		this.nodes.Remove(boneId);
		this.NotifyBoneArmorArrayChange();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RegisterBoneEvent(int boneId)
	{
		this.boneArmors[boneId].onDataChanged += this.OnBoneArmorDataChange;
		this.boneArmors[boneId].onMaterialChanged += this.OnBoneMaterialChange;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnregisterBoneEvent(int boneId)
	{
		this.boneArmors[boneId].onDataChanged -= this.OnBoneArmorDataChange;
		this.boneArmors[boneId].onMaterialChanged -= this.OnBoneMaterialChange;
	}

	/// <summary>
	/// The events are backed by private delegates so that the raising methods below can test them
	/// for null before calling.
	/// </summary>
	public event Action<int> onBoneArmorChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this.boneArmorChangeHandlers += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this.boneArmorChangeHandlers -= value;
		}
	}

	public event Action onBoneArmorArrayChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this.boneArmorArrayChangeHandlers += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this.boneArmorArrayChangeHandlers -= value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBoneArmorDataChange(int boneId)
	{
		if (this.boneArmorChangeHandlers != null)
		{
			this.boneArmorChangeHandlers(boneId);
		}
	}

	public event Action onMaterialChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this.materialChangeHandlers += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this.materialChangeHandlers -= value;
		}
	}

	public event Action<int> onBoneMaterialChange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this.boneMaterialChangeHandlers += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this.boneMaterialChangeHandlers -= value;
		}
	}

	/// <summary>
	/// channel indexes materials, and a slot that Import left null throws here. Listeners are not
	/// told which channel changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetMaterial(int channel, int matProtoId)
	{
		this.materials[channel].SetProto(matProtoId);
		if (this.materialChangeHandlers != null)
		{
			this.materialChangeHandlers();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBoneMaterialChange(int boneId)
	{
		if (this.boneMaterialChangeHandlers != null)
		{
			this.boneMaterialChangeHandlers(boneId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyBoneArmorArrayChange()
	{
		if (this.boneArmorArrayChangeHandlers != null)
		{
			this.boneArmorArrayChangeHandlers();
		}
	}

	/// <summary>
	/// For bones in slots 3 and 10, the bone section is the count 2, then 3 with bone 3's data,
	/// then 10 with bone 10's data. A null material slot is written as a false flag alone.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.materials.Length);
		for (int i = 0; i < this.materials.Length; i++)
		{
			w.Write(this.materials[i] != null);
			if (this.materials[i] != null)
			{
				this.materials[i].Export(w);
			}
		}
		int count = 0;
		for (int i = 0; i < this.boneArmors.Length; i++)
		{
			count += (this.boneArmors[i] != null) ? 1 : 0;
		}
		w.Write(count);
		for (int i = 0; i < this.boneArmors.Length; i++)
		{
			if (this.boneArmors[i] != null)
			{
				w.Write(i);
				this.boneArmors[i].Export(w);
			}
		}
	}
	/// <summary>
	/// Init runs first, so earlier bones and materials are replaced. Bones are subscribed as they
	/// are read, but no array-change event is raised here. The slot comes from the index written
	/// before each bone and must be below MAX_BONES, while bone.Import then sets boneId from the
	/// bone's own data.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		r.ReadInt32();
		this.Init();
		int matCount = r.ReadInt32();
		for (int i = 0; i < matCount; i++)
		{
			MechaMaterial material = null;
			if (r.ReadBoolean())
			{
				material = new MechaMaterial();
				material.Import(r);
			}
			// Materials past MAX_MATS are still read so the stream stays aligned, then dropped; a
			// false flag leaves the slot null.
			if (i < this.materials.Length)
			{
				this.materials[i] = material;
			}
		}
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int boneId = r.ReadInt32();
			BoneArmor bone = new BoneArmor(boneId);
			bone.Import(r);
			this.boneArmors[boneId] = bone;
			this.nodes[boneId] = bone;
			this.RegisterBoneEvent(boneId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MechaArmor()
	{
	}

	/// <summary>
	/// Bones are rebuilt through BoneArmor's cloning constructor, but Array.Copy copies
	/// MechaMaterial references, so both armors share material objects. Node entries for copied
	/// bones point at the new clones, and other entries keep other's objects. No bone events are
	/// registered, and with a null other every material slot stays null, unlike after Init.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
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

	// A template of armor for a bone type: the materials it may take.
	public class ArmorTemplate
	{
		public int type_id;
		public int material_mask;
	}

	public BoneArmor[] bones { get { return this.boneArmors; } }

	/// <summary>
	/// Only type_id is set; material_mask stays 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public MechaArmor.ArmorTemplate GetArmorTemplate(int type_id)
	{
		return new MechaArmor.ArmorTemplate { type_id = type_id };
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetupArmorFromTemplate(MechaArmor.ArmorTemplate template, bool keep, int mode, bool refresh)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateNodes()
	{
	}

	/// <summary>
	/// Same as DestroyBone, including its need for a filled slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveComponent(int boneId)
	{
		this.DestroyBone(boneId);
	}
}
