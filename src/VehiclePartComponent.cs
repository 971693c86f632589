/*
 * Poolable record of one part with ids for its prototype, its craft and its vehicle, plus mass, a
 * position, a rotation, a stretch, a scale, two short material ids and an hp maximum. Reset,
 * Export and Import all work from one fixed field order.
 */
using System.IO;
using UnityEngine;

public struct VehiclePartComponent : IPoolElement
{
    public int id;
    public int protoId;
    public int craftId;
    public int vehicleId;
    public int vehicleCraftId;

    public float mass;
    public Vector3 vpos;
    public Quaternion vrot;
    public Vector3 stretch;
    public float scale;
    public short matId0;
    public short matId1;
    public int hpMax;

    public int ID { get => id; set => id = value; }

    public void Reset()
    {
        id = 0;
        protoId = 0;
        craftId = 0;
        vehicleId = 0;
        vehicleCraftId = 0;
        mass = 0f;
        vpos = Vector3.zero;
        // Rotation, stretch and scale reset to identity, one and 1 rather than zero, so a reset
        // part has an unscaled transform and a usable rotation instead of a zero quaternion.
        vrot = Quaternion.identity;
        stretch = Vector3.one;
        scale = 1f;
        matId0 = 0;
        matId1 = 0;
        hpMax = 0;
    }

    public void Export(BinaryWriter w)
    {
        // Layout: 5 Int32s, 12 singles, 2 Int16s and 1 Int32, giving 20 + 48 + 4 + 4 = 76 bytes;
        // the quaternion is written x, y, z, w.
        w.Write(id);
        w.Write(protoId);
        w.Write(craftId);
        w.Write(vehicleId);
        w.Write(vehicleCraftId);
        w.Write(mass);
        w.Write(vpos.x);
        w.Write(vpos.y);
        w.Write(vpos.z);
        w.Write(vrot.x);
        w.Write(vrot.y);
        w.Write(vrot.z);
        w.Write(vrot.w);
        w.Write(stretch.x);
        w.Write(stretch.y);
        w.Write(stretch.z);
        w.Write(scale);
        w.Write(matId0);
        w.Write(matId1);
        w.Write(hpMax);
    }

    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        protoId = r.ReadInt32();
        craftId = r.ReadInt32();
        vehicleId = r.ReadInt32();
        vehicleCraftId = r.ReadInt32();
        mass = r.ReadSingle();
        vpos.x = r.ReadSingle();
        vpos.y = r.ReadSingle();
        vpos.z = r.ReadSingle();
        vrot.x = r.ReadSingle();
        vrot.y = r.ReadSingle();
        vrot.z = r.ReadSingle();
        vrot.w = r.ReadSingle();
        stretch.x = r.ReadSingle();
        stretch.y = r.ReadSingle();
        stretch.z = r.ReadSingle();
        scale = r.ReadSingle();
        // Read as Int16 to match the short writes; reading Int32 here would shift hpMax by two
        // bytes.
        matId0 = r.ReadInt16();
        matId1 = r.ReadInt16();
        hpMax = r.ReadInt32();
    }
}
