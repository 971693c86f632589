/*
 * Save record for a ruin: position, rotation and several identifying ints, with a lifetime
 * countdown that marks the record empty by zeroing id. Export and Import use the same field order,
 * position and rotation first, so a saved record reads back field for field.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct RuinData
{
	public int id;

	public short modelIndex;

	public int lifeTime;

	public Vector3 pos;

	public Quaternion rot;

	public int hashAddress;

	public int modelId;

	public int mmblockId;

	public int colliderId;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		id = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(pos.x);
		w.Write(pos.y);
		w.Write(pos.z);
		w.Write(rot.x);
		w.Write(rot.y);
		w.Write(rot.z);
		w.Write(rot.w);
		w.Write(id);
		w.Write(modelIndex);
		w.Write(lifeTime);
		w.Write(hashAddress);
		w.Write(modelId);
		w.Write(mmblockId);
		w.Write(colliderId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		pos.x = r.ReadSingle();
		pos.y = r.ReadSingle();
		pos.z = r.ReadSingle();
		rot.x = r.ReadSingle();
		rot.y = r.ReadSingle();
		rot.z = r.ReadSingle();
		rot.w = r.ReadSingle();
		id = r.ReadInt32();
		modelIndex = r.ReadInt16();
		lifeTime = r.ReadInt32();
		hashAddress = r.ReadInt32();
		modelId = r.ReadInt32();
		mmblockId = r.ReadInt32();
		colliderId = r.ReadInt32();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool UpdateLifeTime()
	{
		// The decrement happens after the check, so a lifeTime of 2 expires on the third call.
		// Expiry zeroes only id, the same empty mark that SetEmpty sets.
		if (lifeTime-- <= 0)
		{
			id = 0;
			return true;
		}
		return false;
	}
}
