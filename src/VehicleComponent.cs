/*
 * Poolable record of an id and a craft id, zeroed by Reset and streamed as two little-endian
 * Int32s, 8 bytes, id first.
 */
using System.IO;

public struct VehicleComponent : IPoolElement
{
    public int id;
    public int craftId;

    public int ID { get => id; set => id = value; }

    public void Reset()
    {
        id = 0;
        craftId = 0;
    }

    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(craftId);
    }

    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        craftId = r.ReadInt32();
    }
}
