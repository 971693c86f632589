/*
 * A scene-side ManualBehaviour for one bone's armor. It points at a MechaArmorModel, reaches that
 * model's MechaArmor and picks its own BoneArmor by boneId. It keeps the Unity objects, meshes and
 * material arrays used to show the bone, along with per-bone size limits and save and load
 * settings. Nested classes carry the bone's sockets and an optional display name.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class BoneArmorModel : ManualBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnLateUpdate()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
		throw null;
	}

	public bool isMain { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }


	/// <summary>
	/// Reading this, or boneArmor, while mechaArmorModel is null throws a NullReferenceException.
	/// </summary>
	public MechaArmor mechaArmor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.mechaArmorModel.armor;
		}
	}

	/// <summary>
	/// Indexes boneArmors directly by boneId. It gives null when that bone has no armor, as after
	/// MechaArmor.DestroyBone, and throws for an id outside the array, which has 256 slots after
	/// MechaArmor.Init.
	/// </summary>
	public BoneArmor boneArmor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.mechaArmor.boneArmors[this.boneId];
		}
	}

	public Color32 thumbColor { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	public bool hasArmorObject { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Explode(Vector3 velocity, Vector3 center)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Respawn()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshArmorObject()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyArmorObject()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshMaterials()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetArmorObject(BoneArmor _boneArmor)
	{
		throw null;
	}

	public Vector3 armorPosition { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public Quaternion armorRotation { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public Vector3 armorScale { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyTransformToData()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyTransformToModel()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ClampTransform()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RevertSelectState()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetSelectState(int state, bool colorPreserving)
	{
		throw null;
	}

	/// <summary>
	/// Unlike the properties above, this checks mechaArmorModel first and does nothing when it is
	/// null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FocusCameraTo()
	{
		if (this.mechaArmorModel != null)
		{
			this.mechaArmorModel.groupForeach.Focus(this);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public BoneArmorModel()
	{
	}

	public int boneId;
	public int mirrorId;
	public EChirality chirality;
	public string boneName;

	public int subIdx;

	public int voxelSize;
	public float durability;
	public Vector3Int defBox;
	public Vector3Int maxBox;

	/// <summary>
	/// Must be set before mechaArmor or boneArmor is read.
	/// </summary>
	public MechaArmorModel mechaArmorModel;

	/// <summary>
	/// Header only adds a label in the Unity inspector above the fields that follow.
	/// </summary>
	[Header("Realtime")]
    public GameObject armorObject;
	public GameObject meshObject;
	public MeshRenderer meshRenderer;
	public MeshFilter meshFilter;
	public MeshCollider meshCollider;
	public Mesh meshInst;
	public Mesh mclInst;

	public int[] submeshMaterialIndex;

	public Material[] armorMats;

	[Header("Save / Load")]
	public string fileName;

	public string saveFileFormat;
	public string loadFileFormat;

	public Material[] matarr1;
	public Material[] matarr2;

	public Material selmat;
	public Material ghost;

	// The bone's sockets (how it joins its armor) and its display name.
	public class Sockets
	{
		public bool socket_core;
		public bool socket_default;
		public bool socket_user;
		public string socket_user_name;
		public bool socket_armor;
	}

	public class DisplayData
	{
		public string override_name;
	}

	/// <summary>
	/// Display builds its DisplayData on construction, so a new Display always has data; the
	/// display field itself is not initialised and stays null until assigned.
	/// </summary>
	public class Display
	{
		public BoneArmorModel.DisplayData data = new BoneArmorModel.DisplayData();
	}

	public int id { get { return this.boneId; } }

	/// <summary>
	/// data and sockets are created with every instance, so they are not null unless replaced.
	/// </summary>
	public MechaBoneData data = new MechaBoneData();
	public BoneArmorModel.Sockets sockets = new BoneArmorModel.Sockets();
	public BoneArmorModel.Display display;
	public VoxelFilter filter;
}
