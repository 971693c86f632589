/*
 * Describes one bone of a mecha: its id, names, transform, tag flags, filters and edit state.
 * Create builds a new bone from a bone model, and Duplicate copies a bone without sharing its tags
 * or filter list.
 */
using UnityEngine;

public class MechaBoneData
{
	// The bone's id in its asset; a bone that has none (-1) is not in use.
	public int id = -1;

	public string name;

	public Vector3 position;

	public Quaternion rotation = Quaternion.identity;

	public Vector3 scale = Vector3.one;

	public bool isValid
	{
		get
		{
			return this.id >= 0;
		}
	}

	[System.Flags]
	public enum TAG
	{
		NONE = 0,
		ROOT = 1,
		MIRROR = 2,
		TMP = 4,
		TRANSMIT = 8,
		ROTATED = 16
	}

	// The tags a bone carries.
	public class Tags
	{
		public TAG value;

		/// <summary>
		/// All bits of t must be set, so HasFlag(NONE) is always true; for example, value
		/// ROOT|MIRROR (3) with t ROOT|TMP (5) gives 3 &amp; 5 = 1, which is false.
		/// </summary>
		public bool HasFlag(TAG t) { return (this.value & t) == t; }

		/// <summary>
		/// True when any one of the given flags is fully present; with no arguments it is false.
		/// </summary>
		public bool Contains(params TAG[] ts)
		{
			foreach (TAG t in ts)
				if (this.HasFlag(t))
					return true;
			return false;
		}

		public void Add(TAG t) { this.value |= t; }

		public void Remove(TAG t) { this.value &= ~t; }
	}

	public enum HomePosition
	{
		Default,
		Custom
	}

	public class BoneTransform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 scale = Vector3.one;
		public Vector3 up { get { return this.rotation * Vector3.up; } }
	}

	public string disp_name;
	public string short_name;
	public int type_id;
	public int socket;
	public bool forced_mirror;
	public bool IsLocked;
	public int material_mask;
	public System.Collections.Generic.List<VoxelFilter> filters = new System.Collections.Generic.List<VoxelFilter>();
	public int offset;
	public int selected;
	public int mirrorIndex = -1;
	public MechaBoneState lockState;
	public MechaBoneData.Tags tag = new MechaBoneData.Tags();
	public MechaBoneData.BoneTransform transform = new MechaBoneData.BoneTransform();

	/// <summary>
	/// The id and name come from the model itself, short_name and type_id from its data, and the
	/// mask from the argument; every other field keeps its default.
	/// </summary>
	public static MechaBoneData Create(BoneArmorModel bone, int material_mask)
	{
		MechaBoneData src = bone.data;
		return new MechaBoneData
		{
			id = bone.boneId,
			name = bone.boneName,
			short_name = src.short_name,
			type_id = src.type_id,
			material_mask = material_mask
		};
	}

	public MechaBoneData Duplicate()
	{
		// The shallow copy would share tag and filters with this bone, so both are replaced; the
		// new filter list holds the same VoxelFilter entries.
		MechaBoneData d = (MechaBoneData)this.MemberwiseClone();
		d.tag = new MechaBoneData.Tags { value = this.tag.value };
		d.filters = new System.Collections.Generic.List<VoxelFilter>(this.filters);
		return d;
	}

	public void RebuildMirrorBone()
	{
	}
}
