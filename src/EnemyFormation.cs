/*
 * A poolable formation record of three ints, plus two plain structs holding group and instance
 * positions and rotations. Export writes id, unitCount and armor as three Int32 values and Import
 * reads them back in the same order, so a record round-trips through a binary stream only if both
 * keep that order.
 */
using System.IO;
using UnityEngine;

public class EnemyFormation : IPoolElement
{
	public int id;

	public int unitCount;

	public int armor;

	public int ID
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	/// <summary>
	/// Zeroes all three fields so a pooled record can be reused.
	/// </summary>
	public void Reset()
	{
		this.id = 0;
		this.unitCount = 0;
		this.armor = 0;
	}

	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
		w.Write(this.unitCount);
		w.Write(this.armor);
	}

	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
		this.unitCount = r.ReadInt32();
		this.armor = r.ReadInt32();
	}
}

public struct EnemyFormationGroup
{
	public uint id;

	public Vector3 rpos;

	public Quaternion rrot;

	public float alt;
}

public struct EnemyFormationInst
{
	public uint state;

	public uint owner;

	public uint port;

	public Vector3 rpos;

	public Quaternion rrot;
}
