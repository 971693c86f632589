/*
 * Stores one bone's armor as a voxel grid, with a local transform, a hide flag and material
 * channel ids, and moves it to and from a binary stream. SetSize fixes the grid size, derives the
 * strides and allocates a zeroed buffer of two bytes per cell, so it must run before voxel data is
 * read or written; Reset and Import both go through it. Material channel changes go out through
 * onMaterialChanged with the bone id, and MechaArmor subscribes to both callbacks to forward them.
 * Import reads fields in the order Export writes them.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class BoneArmor : BinaryData
{

	/// <summary>
	/// Listeners are optional, so the delegate may be null; the bone id is passed so one handler
	/// can serve every bone.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyDataChanged()
	{
		if (this.onDataChanged != null)
		{
			this.onDataChanged(this.boneId);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyMaterialChanged()
	{
		if (this.onMaterialChanged != null)
		{
			this.onMaterialChanged(this.boneId);
		}
	}

    public int size_x { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public int size_y { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public int size_z { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public int stride_x { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public int stride_xz { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }
	public int stride_xyz { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	public float voxel_size { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } [MethodImpl(MethodImplOptions.NoInlining)] set { throw null; } }

	public Voxel this[int x, int y, int z]
	{
		[MethodImpl(MethodImplOptions.NoInlining)] get { throw null; }
		[MethodImpl(MethodImplOptions.NoInlining)] set { throw null; }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetVoxelShapeSafe(IntVector3 v)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteVoxelSafe(IntVector3 v, byte shape, byte style)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteVoxelSafe(IntVector3 v, BoneArmor other)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteVoxelBorderSafe(IntVector3 v, byte shape, byte style)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasVoxel(IntVector3 v)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasVoxel(IntVector3 v, byte shape)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BeginWriteVoxel()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EndWriteVoxel()
	{
		throw null;
	}

	public int filter_cnt { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public VoxelFilter GetFilterByIndex(int index)
	{
		throw null;
	}

    public bool isEmpty { [MethodImpl(MethodImplOptions.NoInlining)] get { throw null; } }

	/// <summary>
	/// Reset leaves the grid at zero size with an empty voxel buffer, an identity transform with
	/// unit scale, and MAX_MATIDS material ids of zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BoneArmor(int _boneId)
	{
		this.boneId = _boneId;
		this.Reset();
	}
	/// <summary>
	/// boneId is set after CopyTo so the new id replaces whatever id came from the source.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BoneArmor(int _boneId, BoneArmor _clone)
	{
		_clone.CopyTo(this);
		this.boneId = _boneId;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this.SetSize(0, 0, 0, 0);
		this.filters = new VoxelFilter[0];
		this.hide = false;
		this.position = Vector3.zero;
		this.rotation = Quaternion.identity;
		this.scale = Vector3.one;
		this.matIds = new int[BoneArmor.MAX_MATIDS];
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetData(byte[] datas)
	{
		throw null;
	}
	/// <summary>
	/// The buffer is replaced, so earlier voxels are lost and every cell starts at zero. For sizes
	/// 4, 3 and 5 the strides are 4, 20 and 60, and the buffer holds 120 bytes; sv is stored as
	/// voxelSize and takes no part in the strides.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetSize(int sx, int sy, int sz, int sv)
	{
		this.xSize = sx;
		this.ySize = sy;
		this.zSize = sz;
		this.voxelSize = sv;
		this.xStride = sx;
		this.xzStride = sx * sz;
		this.xyzStride = sx * sy * sz;
		// A voxel is two bytes: its shape and its style.
		this.voxels = new byte[this.xyzStride * 2];
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyFilterAxisChange(VoxelFilter filter)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Expand(int left, int right, int down, int up, int back, int forward)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ShrinkToBounds()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Fill()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public VoxelFilter PushFilter(int classId, EAxis axis)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PopFilter()
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveFilter(VoxelFilter filter)
	{
		throw null;
	}

	/// <summary>
	/// index must lie inside matIds, which has MAX_MATIDS entries after Reset but as many as the
	/// stream gave after Import; a bad index throws before any listener hears of it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetMaterialChannel(int index, int channel)
	{
		this.matIds[index] = channel;
		this.NotifyMaterialChanged();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeMesh(Mesh mesh, int[] out_subs)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeColliderMesh(Mesh mesh)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeCursorMesh(Mesh mesh)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeBorderMesh(Mesh mesh)
	{
		throw null;
	}

	/// <summary>
	/// The leading int is a header that Export writes as 0; here it is read and dropped. The voxel
	/// buffer has no length prefix: SetSize sizes it from the dimensions just read, and that many
	/// bytes are taken from the stream. Filters are not part of the format and start empty, and the
	/// matIds count comes from the stream, not from MAX_MATIDS.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		r.ReadInt32();
		this.boneId = r.ReadInt32();
		int sx = r.ReadInt32();
		int sy = r.ReadInt32();
		int sz = r.ReadInt32();
		this.SetSize(sx, sy, sz, r.ReadInt32());
		r.Read(this.voxels, 0, this.voxels.Length);
		this.filters = new VoxelFilter[0];
		this.hide = r.ReadBoolean();
		this.position = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		this.rotation = new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		this.scale = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		this.matIds = new int[r.ReadInt32()];
		for (int i = 0; i < this.matIds.Length; i++)
		{
			this.matIds[i] = r.ReadInt32();
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ImportOther(BinaryReader r, bool readMatIds = false)
	{
		throw null;
	}
	/// <summary>
	/// Voxels go out raw, since Import works out their length from the sizes; filters and callbacks
	/// are not written.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.boneId);
		w.Write(this.xSize);
		w.Write(this.ySize);
		w.Write(this.zSize);
		w.Write(this.voxelSize);
		w.Write(this.voxels);
		w.Write(this.hide);
		w.Write(this.position.x);
		w.Write(this.position.y);
		w.Write(this.position.z);
		w.Write(this.rotation.x);
		w.Write(this.rotation.y);
		w.Write(this.rotation.z);
		w.Write(this.rotation.w);
		w.Write(this.scale.x);
		w.Write(this.scale.y);
		w.Write(this.scale.z);
		w.Write(this.matIds.Length);
		for (int i = 0; i < this.matIds.Length; i++)
		{
			w.Write(this.matIds[i]);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SaveToFile(string filepath)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool LoadFromFile(string filepath, Vector3Int maxSize)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CopyFromAnotherBone(BoneArmor src, Vector3Int maxSize)
	{
		throw null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CopySameFromAnotherBone(BoneArmor src)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int FastRound(float x)
	{
		throw null;
	}

	public int id
	{
		get
		{
			return this.boneId;
		}
	}

	/// <summary>
	/// Subtracts half the scaled grid extent from position, which gives the grid's minimum corner
	/// when position is its centre. For position (0,0,0), scale (1,1,1) and sizes 4, 2 and 6, the
	/// result is (-2,-1,-3). Scale is used per cell, not voxelSize.
	/// </summary>
	public Vector3 offsetPos
	{
		get
		{
			return this.position - 0.5f * Vector3.Scale(this.scale, new Vector3((float)this.xSize, (float)this.ySize, (float)this.zSize));
		}
	}

	/// <summary>
	/// Maps a point to its cell by dividing its offset from the corner by the scale on each axis
	/// and flooring; a zero scale component counts as 1 to avoid division by zero. With scale 0.5
	/// and offset x -2, x -0.9 gives 1.1 / 0.5 = 2.2, so cell 2, while x -2.1 gives -0.2, so cell
	/// -1, which contains rejects.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IntVector3 ScaleOffsetPositionLocal(Vector3 scale, Vector3 offsetPos, Vector3 position)
	{
		Vector3 local = position - offsetPos;
		float sx = (scale.x == 0f) ? 1f : scale.x;
		float sy = (scale.y == 0f) ? 1f : scale.y;
		float sz = (scale.z == 0f) ? 1f : scale.z;
		return new IntVector3(Mathf.FloorToInt(local.x / sx), Mathf.FloorToInt(local.y / sy), Mathf.FloorToInt(local.z / sz));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool contains(IntVector3 v)
	{
		return v.x >= 0 && v.y >= 0 && v.z >= 0 && v.x < this.xSize && v.y < this.ySize && v.z < this.zSize;
	}

	/// <summary>
	/// Outside the grid the result is (false, 0) and no voxel is read; inside, success means the
	/// shape read is nonzero, so shape 0 counts as an empty cell.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public (bool success, int shape) containsAffirm(IntVector3 v)
	{
		if (!this.contains(v))
		{
			return (false, 0);
		}
		int shape = this.GetVoxelShapeSafe(v);
		return (shape != 0, shape);
	}

	public int boneId;

	/// <summary>
	/// SetSize sets the sizes, strides and buffer together; changing a size field alone leaves the
	/// strides and buffer out of step with it.
	/// </summary>
	public int xSize;
	public int ySize;
	public int zSize;
	public int xStride;
	public int xzStride;
	public int xyzStride;

	public int voxelSize;

	public byte[] voxels;
	public VoxelFilter[] filters;
	public bool hide;

	public Vector3 position;
	public Quaternion rotation;
	public Vector3 scale;

	public int[] matIds;
	public const int MAX_MATIDS = 8;

	/// <summary>
	/// A new BoneArmor has no listeners until something such as MechaArmor.RegisterBoneEvent
	/// attaches them.
	/// </summary>
	[NonSerialized]
	public Action<int> onDataChanged;
	[NonSerialized]
	public Action<int> onMaterialChanged;

	[NonSerialized]
	public bool isWritingVoxel;
}
