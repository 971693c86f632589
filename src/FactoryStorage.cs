public class FactoryStorage
{
	// The storages by id.
	public StorageComponent[] storagePool = new StorageComponent[1];

	// The serving boxes of the factory's buildings by id: the storage each shows and its grid count.
	public FactoryStorage.ServingBox[] boxPool = new FactoryStorage.ServingBox[1];

	public struct ServingBox
	{
		public int storageId;

		public int capacity;
	}

	// The storage the goals look for the factory's ammo in (nothing in the game sets it).
	public StorageComponent storage;
}
