public class StorageComponent {}
