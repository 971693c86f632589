public class VDStorageComponent : StorageComponent, IPoolElement
{
    public int protoId;
    public int partId;
    public int partCraftId;
    public int vehicleId;
    public int vehicleCraftId;

    public int ID { get => id; set => id = value; }
    public const int STORAGE_SIZE = 60;
}
