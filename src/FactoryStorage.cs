public class FactoryStorage
{
	// The storages by id.
	public StorageComponent[] storagePool = new StorageComponent[1];
}
