/*
 * Holds station logistics and ship state as plain structs. Each serializable struct writes its
 * fields with a BinaryWriter in a fixed order, and its Import reads them back in that same order.
 * No length, tag or version is written, so a stream only decodes if reader and writer agree on
 * which struct comes next. The two rendering structs are never serialized here. Instead, SetPose
 * fills them from a ship's universe pose, measured against a reference position and rotation and
 * against the static planet velocity in PlanetPhysics.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public struct StationPriorityLock
{
    public byte priorityIndex;
    public byte lockTick;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {

        // Each lock is exactly two bytes on the stream, one per field.
        w.Write(priorityIndex);
        w.Write(lockTick);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        priorityIndex = r.ReadByte();
        lockTick = r.ReadByte();
    }

}


[Serializable]
public struct DroneData
{

    public Vector3 begin;

    public Vector3 end;

    public int endId;

    public float direction;

    public float maxt;

    public float t;

    public int itemId;

    public int itemCount;

    public int inc;

    public int gene;

    /// <summary>
    /// 56 bytes covers the 14 four-byte values Export writes: six floats for begin and end, then
    /// endId, direction, maxt, t, itemId, itemCount, inc and gene. Adding a field means changing
    /// this, Export and Import together.
    /// </summary>
    public const int dataLen = 4 * 14;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(begin.x);
        w.Write(begin.y);
        w.Write(begin.z);
        w.Write(end.x);
        w.Write(end.y);
        w.Write(end.z);
        w.Write(endId);
        w.Write(direction);
        w.Write(maxt);
        w.Write(t);

        w.Write(itemId);
        w.Write(itemCount);
        w.Write(inc);
        w.Write(gene);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        // Reads are positional. Swapping two lines here, or in Export, would load values into the
        // wrong fields with no error.
        begin.x = r.ReadSingle();
        begin.y = r.ReadSingle();
        begin.z = r.ReadSingle();
        end.x = r.ReadSingle();
        end.y = r.ReadSingle();
        end.z = r.ReadSingle();
        endId = r.ReadInt32();
        direction = r.ReadSingle();
        maxt = r.ReadSingle();
        t = r.ReadSingle();
        itemId = r.ReadInt32();
        itemCount = r.ReadInt32();
        inc = r.ReadInt32();
        gene = r.ReadInt32();
    }
}


[Serializable]
public struct ShipData
{

    public int stage;

    public int planetA;

    public int planetB;

    public VectorLF3 uPos;

    public Vector3 uVel;

    public float uSpeed;

    public float warpState;

    public Quaternion uRot;

    public Vector3 uAngularVel;

    public float uAngularSpeed;

    public VectorLF3 pPosTemp;

    public Quaternion pRotTemp;

    public int otherGId;

    public int direction;

    public float t;

    public int itemId;

    public int itemCount;

    public int inc;

    public int gene;

    public int shipIndex;

    public int warperCnt;

    // The astro of the station at the other end of its route, and its index among the docks of its home station.
    public int otherAstroId;

    public int indexInCenterStation;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(stage);
        w.Write(planetA);
        w.Write(planetB);
        // uPos and pPosTemp hold doubles, since Import assigns ReadDouble to them, so each is
        // written as 24 bytes. The whole record comes to 164 bytes: 11 ints, 6 doubles and 18
        // floats.
        w.Write(uPos.x);
        w.Write(uPos.y);
        w.Write(uPos.z);
        w.Write(uVel.x);
        w.Write(uVel.y);
        w.Write(uVel.z);
        w.Write(uSpeed);
        w.Write(warpState);
        w.Write(uRot.x);
        w.Write(uRot.y);
        w.Write(uRot.z);
        w.Write(uRot.w);
        w.Write(uAngularVel.x);
        w.Write(uAngularVel.y);
        w.Write(uAngularVel.z);
        w.Write(uAngularSpeed);
        w.Write(pPosTemp.x);
        w.Write(pPosTemp.y);
        w.Write(pPosTemp.z);
        w.Write(pRotTemp.x);
        w.Write(pRotTemp.y);
        w.Write(pRotTemp.z);
        w.Write(pRotTemp.w);
        w.Write(otherGId);
        w.Write(direction);
        w.Write(t);

        w.Write(itemId);
        w.Write(itemCount);
        w.Write(inc);
        w.Write(gene);
        w.Write(shipIndex);
        w.Write(warperCnt);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        stage = r.ReadInt32();
        planetA = r.ReadInt32();
        planetB = r.ReadInt32();
        // These must stay ReadDouble to match the double writes. ReadSingle here would misalign
        // every later field.
        uPos.x = r.ReadDouble();
        uPos.y = r.ReadDouble();
        uPos.z = r.ReadDouble();
        uVel.x = r.ReadSingle();
        uVel.y = r.ReadSingle();
        uVel.z = r.ReadSingle();
        uSpeed = r.ReadSingle();
        warpState = r.ReadSingle();
        uRot.x = r.ReadSingle();
        uRot.y = r.ReadSingle();
        uRot.z = r.ReadSingle();
        uRot.w = r.ReadSingle();
        uAngularVel.x = r.ReadSingle();
        uAngularVel.y = r.ReadSingle();
        uAngularVel.z = r.ReadSingle();
        uAngularSpeed = r.ReadSingle();
        pPosTemp.x = r.ReadDouble();
        pPosTemp.y = r.ReadDouble();
        pPosTemp.z = r.ReadDouble();
        pRotTemp.x = r.ReadSingle();
        pRotTemp.y = r.ReadSingle();
        pRotTemp.z = r.ReadSingle();
        pRotTemp.w = r.ReadSingle();
        otherGId = r.ReadInt32();
        direction = r.ReadInt32();
        t = r.ReadSingle();
        itemId = r.ReadInt32();
        itemCount = r.ReadInt32();
        inc = r.ReadInt32();
        gene = r.ReadInt32();
        shipIndex = r.ReadInt32();
        warperCnt = r.ReadInt32();

    }
}



public struct ShipRenderingData
{
    public int gid;

    public Vector3 pos;

    public Vector3 vel;

    public Quaternion rot;

    public Vector4 anim;

    public uint itemId;


    /// <summary>
    /// 64 bytes matches the fields in order: gid 4, pos 12, vel 12, rot 16, anim 16 and itemId 4.
    /// </summary>
    public const int dataLen = 64;

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEmpty()
    {
        // gid is left as it was. Only the pose, animation and item are reset.
        pos.x = 0f;
        pos.y = 0f;
        pos.z = 0f;
        vel.x = 0f;
        vel.y = 0f;
        vel.z = 0f;
		rot.x = 0f;
        rot.y = 0f;
        rot.z = 0f;
        // w = 1 with zero x, y and z is the identity quaternion, so an empty entry carries no
        // rotation rather than a degenerate zero quaternion.
        rot.w = 1f;
		anim.x = 0f;
		anim.y = 0f;
		anim.z = 1f;
		anim.w = 0f;
        itemId = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void QInvRotateLF_ref(ref Quaternion q, ref VectorLF3 upos, ref VectorLF3 rpos, ref Vector3 result)
    {
		// The subtraction happens in double before narrowing to float. Large universe coordinates
		// cancel first, and only the small offset loses precision.
		result.x = (float)(rpos.x - upos.x);
		result.y = (float)(rpos.y - upos.y);
		result.z = (float)(rpos.z - upos.z);

        // result is overwritten in place, so its earlier value only serves as the offset being
        // rotated.
        result = Maths.QInvRotate(q, result);
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPose(ref VectorLF3 upos, ref Quaternion urot, ref VectorLF3 rpos, ref Quaternion rrot, ref Vector3 uvel, int itemid)
    {
        Vector3 pos_f = Maths.QInvRotateLF(rrot, rpos, upos);

        pos.x = pos_f.x;
        pos.y = pos_f.y;
        pos.z = pos_f.z;

        Vector3 vel0 = uvel;
        // The static planet velocity is read at call time, so it must already hold the value for
        // the current frame. If uvel equals it, vel becomes zero.
        Vector3 vel1 = PlanetPhysics.s_planet_vel;
        vel.x = vel0.x - vel1.x;
        vel.y = vel0.y - vel1.y;
        vel.z = vel0.z - vel1.z;

        // This is the ship rotation expressed in the rrot frame. When urot equals rrot, q is the
        // identity (0, 0, 0, 1).
        Quaternion q = Quaternion.Inverse(rrot) * urot;
        rot.x = q.x;
        rot.y = q.y;
        rot.z = q.z;
        rot.w = q.w;

		// A negative id wraps on the cast: -1 becomes 4294967295.
		itemId = (uint)itemid;
    }

}


public struct ShipUIRenderingData
{
	public int gid;

	public float trip;

	public VectorLF3 upos;

	public Vector3 rpos;

	public Quaternion urot;

    public float speed;

    public uint itemId;

	public float param;

	/// <summary>
	/// 72 bytes is 18 four-byte units: gid 1, trip 1, upos 6 (three doubles), rpos 3, urot 4, speed
	/// 1, itemId 1 and param 1.
	/// </summary>
	public const int dataLen = 18*4;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
    {
        // upos, rpos, urot and trip keep their previous values. Only gid, speed, itemId and param
        // are reset.
        gid = 0;
		speed = 0f;
        itemId = 0;
		param = 40f;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPose(ref VectorLF3 _upos, ref Quaternion _urot, float _trip, float _speed, int _itemId)
    {
		// rpos, gid and param are not touched here and keep whatever was set before.
		upos = _upos;
		urot = _urot;
		trip = _trip;
		speed = _speed;
		itemId = (uint)_itemId;
    }

}


[Serializable]
public struct LocalLogisticOrder
{
    public int itemId;
    public int thisIndex;
    public int thisOrdered;
    public int otherStationId;
    public int otherIndex;
    public int otherOrdered;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearOther()
    {
        // Only the partner side is dropped. itemId, thisIndex and thisOrdered remain, so the order
        // still points at its own slot.
        otherStationId = 0;
        otherIndex = 0;
        otherOrdered = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearThis()
    {
        // Unlike ClearOther, this wipes both sides, leaving every field zero.
        itemId = 0;
        thisIndex = 0;
        thisOrdered = 0;
        otherStationId = 0;
        otherIndex = 0;
        otherOrdered = 0;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        // Six ints give a fixed 24-byte record.
        w.Write(itemId);
        w.Write(thisIndex);
        w.Write(thisOrdered);
        w.Write(otherStationId);
        w.Write(otherIndex);
        w.Write(otherOrdered);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        itemId = r.ReadInt32();
        thisIndex = r.ReadInt32();
        thisOrdered = r.ReadInt32();
        otherStationId = r.ReadInt32();
        otherIndex = r.ReadInt32();
        otherOrdered = r.ReadInt32();
    }
}

/// <summary>
/// Same 24-byte layout as LocalLogisticOrder, except the partner is held as otherStationGId. The
/// bytes alone cannot tell the two order types apart.
/// </summary>
[Serializable]
public struct RemoteLogisticOrder
{
    public int itemId;
    public int thisIndex;
    public int thisOrdered;
    public int otherStationGId;
    public int otherIndex;
    public int otherOrdered;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearOther()
    {
        // As in the local order, this keeps itemId and this station's index and ordered count.
        otherStationGId = 0;
        otherIndex = 0;
        otherOrdered = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearThis()
    {
        itemId = 0;
        thisIndex = 0;
        thisOrdered = 0;
        otherStationGId = 0;
        otherIndex = 0;
        otherOrdered = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        // The write order must mirror Import below field for field.
        w.Write(itemId);
        w.Write(thisIndex);
        w.Write(thisOrdered);
        w.Write(otherStationGId);
        w.Write(otherIndex);
        w.Write(otherOrdered);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        itemId = r.ReadInt32();
        thisIndex = r.ReadInt32();
        thisOrdered = r.ReadInt32();
        otherStationGId = r.ReadInt32();
        otherIndex = r.ReadInt32();
        otherOrdered = r.ReadInt32();
    }
}
