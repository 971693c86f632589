/*
 * Poolable value record of six integer ids linking an entry to a prototype, a part and a vehicle
 * with their craft ids; Reset zeroes them all.
 */
using System.IO;

public struct VWDisturbComponent : IPoolElement
{
    public int id;
    public int protoId;
    public int partId;
    public int partCraftId;
    public int vehicleId;
    public int vehicleCraftId;

    public int ID { get => id; set => id = value; }

    public void Reset()
    {
        id = 0;
        protoId = 0;
        partId = 0;
        partCraftId = 0;
        vehicleId = 0;
        vehicleCraftId = 0;
    }

    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(protoId);
        w.Write(partId);
        w.Write(partCraftId);
        w.Write(vehicleId);
        w.Write(vehicleCraftId);
    }

    public void Import(BinaryReader r)
    {
        // Reads back Export's layout exactly: six little-endian Int32s, 24 bytes, no header, so
        // any change of order must be made in both methods.
        id = r.ReadInt32();
        protoId = r.ReadInt32();
        partId = r.ReadInt32();
        partCraftId = r.ReadInt32();
        vehicleId = r.ReadInt32();
        vehicleCraftId = r.ReadInt32();
    }
}
