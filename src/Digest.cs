/*
 * Two value records with binary save support: VeinGroup sums up a vein type's position, count and
 * amount, and WarningData holds a warning's ids, state and local position. Each writes its fields
 * with BinaryWriter in a fixed order that its Import must read back in exactly the same order.
 * Each also has a multi-line ToString for display.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct VeinGroup
{
    public EVeinType type;
    public Vector3 pos;

    public int count;
    public long amount;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetNull() { this.count = 0; this.amount = 0; }
    /// <summary>
    /// isNull needs both count and amount to be zero, while isEmpty checks count only: count 0 with
    /// amount 5 is empty but not null.
    /// </summary>
    public bool isNull
    { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.count == 0 && this.amount == 0; } }
    public bool isEmpty
    { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.count == 0; } }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        // The angle shown is that of Vector3.forward turned by the rotation that takes up onto
        // pos; the labels pass through Translate.
        return VeinData.GetEnumString(this.type) +
            "\n" + "角度".Translate() + ": " + (Quaternion.FromToRotation(Vector3.up, this.pos) * Vector3.forward).AngleRepr() +
            "\n" + "数量".Translate() + ": " + this.count +
            "\n" + "存量".Translate() + ": " + this.amount;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(System.IO.BinaryWriter w)
    {
        // pos is not written, so Import leaves it as it was.
        w.Write((int)this.type);
        w.Write(this.count);
        w.Write(this.amount);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(System.IO.BinaryReader r)
    {
        this.type = (EVeinType)r.ReadInt32();
        this.count = r.ReadInt32();
        this.amount = r.ReadInt64();
    }
}

public struct WarningData
{
    /// <summary>
    /// 44 bytes: eight ints (32) plus three floats (12), which is what Export writes.
    /// </summary>
    public const int dataLen = 44;
    public int id;
    public int state;
    public int signalId;
    public int detailId1;
    public int detailId2;
    public int factoryId;
    public int astroId;
    public int objectId;
    public Vector3 localPos;

    public const int TRASH_SYSTEM = -3;

    public const int COMBAT_WARNING = -4;
    public const int DASHBOARD_TRACKING = -5;
    public const int DASHBOARD_SIGNALID = 518;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEmpty()
    {
        // id, signalId, both detail ids and localPos keep their values.
        this.factoryId = -2;
        this.astroId = -1;
        this.objectId = 0;
        this.state = 100;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(System.IO.BinaryReader r)
    {
        // Reads in Export's order (id, astroId, signalId, state, …), which differs from the
        // declaration order; the two methods must change together.
        this.id = r.ReadInt32();
        this.astroId = r.ReadInt32();
        this.signalId = r.ReadInt32();
        this.state = r.ReadInt32();
        this.detailId1 = r.ReadInt32();
        this.detailId2 = r.ReadInt32();
        this.objectId = r.ReadInt32();
        this.factoryId = r.ReadInt32();
        this.localPos.x = r.ReadSingle();
        this.localPos.y = r.ReadSingle();
        this.localPos.z = r.ReadSingle();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(System.IO.BinaryWriter w)
    {
        w.Write(this.id);
        w.Write(this.astroId);
        w.Write(this.signalId);
        w.Write(this.state);
        w.Write(this.detailId1);
        w.Write(this.detailId2);
        w.Write(this.objectId);
        w.Write(this.factoryId);
        w.Write(this.localPos.x);
        w.Write(this.localPos.y);
        w.Write(this.localPos.z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        // state is left out of this text.
        return string.Concat(
            this.id,
            ":\n\tastroId=", this.astroId,
            "\n\tlocalPos=", this.localPos,
            "\n\tsignalId=", this.signalId,
            "\n\tdetailId1=", this.detailId1,
            "\n\tdetailId2=", this.detailId2,
            "\n\tfactoryId=", this.factoryId,
            "\n\tobjectId=", this.objectId);
    }
}
