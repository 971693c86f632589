/*
 * Closes the generic ProtoSet over ItemProto, the concrete set type the item resource is loaded as.
 */
public class ItemProtoSet : ProtoSet<ItemProto>
{
	// The items by ID (null where no item has that ID).
	[System.NonSerialized]
	public ItemProto[] itemContainer;

	/// <summary>
	/// Runs the base step first, then builds the ID index and a prefab description for each
	/// buildable item. LDB.LoadSet calls it after loading a set.
	/// </summary>
	public override void OnAfterDeserialize()
	{
		base.OnAfterDeserialize();
		// The first pass finds the highest ID so that the index has one slot per ID. Because maxId
		// starts at 0, an empty set still gets a one-slot array.
		int maxId = 0;
		for (int i = 0; i < this.dataArray.Length; i++)
		{
			if (this.dataArray[i].ID > maxId)
			{
				maxId = this.dataArray[i].ID;
			}
		}
		// IDs 0, 3 and 7 give an array of 8, with slots 1, 2, 4, 5 and 6 left null.
		this.itemContainer = new ItemProto[maxId + 1];
		for (int i = 0; i < this.dataArray.Length; i++)
		{
			// Negative IDs have no slot and are skipped. When two items share an ID, the later one
			// in dataArray takes the slot.
			if (this.dataArray[i].ID >= 0)
			{
				this.itemContainer[this.dataArray[i].ID] = this.dataArray[i];
			}
			// Only items with CanBuild get a fresh PrefabDesc. Other items are left untouched
			// here.
			if (this.dataArray[i].CanBuild)
			{
				this.dataArray[i].prefabDesc = new PrefabDesc();
				this.dataArray[i].prefabDesc.buildRadius = this.dataArray[i].BuildRadius;
				this.dataArray[i].prefabDesc.modelIndex = this.dataArray[i].ModelIndex;
				this.dataArray[i].prefabDesc.isPowerNode = this.dataArray[i].PowerNode;
				this.dataArray[i].prefabDesc.isAssembler = this.dataArray[i].Assembler;
				// Each is-flag follows from its amount being above zero. For example,
				// WorkEnergyPerTick 0 leaves isPowerConsumer false and copies 0 as the energy.
				this.dataArray[i].prefabDesc.isPowerConsumer = this.dataArray[i].WorkEnergyPerTick > 0;
				this.dataArray[i].prefabDesc.workEnergyPerTick = this.dataArray[i].WorkEnergyPerTick;
				this.dataArray[i].prefabDesc.isStorage = this.dataArray[i].StorageSize > 0;
				this.dataArray[i].prefabDesc.storageSize = this.dataArray[i].StorageSize;
				this.dataArray[i].prefabDesc.isPowerGen = this.dataArray[i].GenEnergyPerTick > 0;
				this.dataArray[i].prefabDesc.genEnergyPerTick = this.dataArray[i].GenEnergyPerTick;
				this.dataArray[i].prefabDesc.isBelt = this.dataArray[i].BeltSpeed > 0;
				this.dataArray[i].prefabDesc.beltSpeed = this.dataArray[i].BeltSpeed;
				this.dataArray[i].prefabDesc.isStation = this.dataArray[i].Station;
				this.dataArray[i].prefabDesc.isFractionator = this.dataArray[i].Fractionator;
				this.dataArray[i].prefabDesc.isSpraycoater = this.dataArray[i].Spraycoater;
				this.dataArray[i].prefabDesc.isMonitor = this.dataArray[i].Monitor;
				this.dataArray[i].prefabDesc.isLab = this.dataArray[i].Lab;
				this.dataArray[i].prefabDesc.isTank = this.dataArray[i].FluidStorageCount > 0;
				this.dataArray[i].prefabDesc.fluidStorageCount = this.dataArray[i].FluidStorageCount;
				this.dataArray[i].prefabDesc.minerType = this.dataArray[i].MinerType;
				this.dataArray[i].prefabDesc.isInserter = this.dataArray[i].Inserter;
			}
		}
	}

	// The item the delivery panel's item picker starts on (0 where the set names none).
	public int deliveryPackId;

	// Another name for Select.
	public ItemProto GetProtoById(int id)
	{
		// Both helpers hand the call straight to the base set's Select and Exist.
		return this.Select(id);
	}

	public bool HasItem(int id)
	{
		return this.Exist(id);
	}
}
