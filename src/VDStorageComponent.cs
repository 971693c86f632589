/// <summary>
/// A pooled StorageComponent that passes STORAGE_SIZE (60) and false to the base constructor and
/// keeps five ownership ids beside the inherited id that ID exposes. Reset zeroes the ids, restores
/// size to 60 and calls the base Init. Export writes six Int32s, then the base's serialized bytes
/// behind an Int32 length. Import reads the same order, passes exactly that many bytes to the base
/// Import and ignores the grid count it returns.
/// </summary>
public class VDStorageComponent : StorageComponent, IPoolElement
{
    public int protoId;
    public int partId;
    public int partCraftId;
    public int vehicleId;
    public int vehicleCraftId;

    public int ID { get => id; set => id = value; }

    public VDStorageComponent() : base(STORAGE_SIZE, false)
    {
    }

    // The storage is empty and belongs to no part or vehicle.
    public void Reset()
    {
        id = 0;
        protoId = 0;
        partId = 0;
        partCraftId = 0;
        vehicleId = 0;
        vehicleCraftId = 0;
        size = STORAGE_SIZE;
        Init();
    }

    public void Export(System.IO.BinaryWriter w)
    {
        w.Write(id);
        w.Write(protoId);
        w.Write(partId);
        w.Write(partCraftId);
        w.Write(vehicleId);
        w.Write(vehicleCraftId);
        byte[] data;
        Export(out data);
        w.Write(data.Length);
        w.Write(data);
    }

    public void Import(System.IO.BinaryReader r)
    {
        id = r.ReadInt32();
        protoId = r.ReadInt32();
        partId = r.ReadInt32();
        partCraftId = r.ReadInt32();
        vehicleId = r.ReadInt32();
        vehicleCraftId = r.ReadInt32();
        int gridCount;
        Import(r.ReadBytes(r.ReadInt32()), out gridCount);
    }
    public const int STORAGE_SIZE = 60;
}
