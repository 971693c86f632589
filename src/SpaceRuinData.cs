/*
 * Pooled save record for a space ruin, with position, rotation, rendering data and a lifetime
 * countdown. The pool interface's ID reads and writes id. Export and Import share one
 * field order, and renderingData is not part of it.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SpaceRuinData : IPoolElement
{
	public int id;

	public short modelIndex;

	public int astroId;

	public int lifeTime;

	public Vector3 pos;

	public Quaternion rot;

	public SpaceRuinRenderingData renderingData;

	public int modelId;

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			id = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		id = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool UpdateLifeTime()
	{
		// The decrement happens after the check, so a lifeTime of 0 expires on the next call. On
		// expiry, id is zeroed through Reset, and the position and rotation are returned to the
		// origin and the identity rotation.
		if (lifeTime-- <= 0)
		{
			Reset();
			pos = Vector3.zero;
			rot = Quaternion.identity;
			return true;
		}
		return false;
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
		w.Write(astroId);
		w.Write(lifeTime);
		w.Write(modelId);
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
		astroId = r.ReadInt32();
		lifeTime = r.ReadInt32();
		modelId = r.ReadInt32();
	}
}
