using UnityEngine;

/// <summary>
/// One logistics dispenser of a factory's transport: the item it deals in, its storage, the items it holds up for
/// the player and its couriers, and its pairs with the other dispensers of the planet (itemIds/itemPacks: the
/// item of each pair and the id of the dispenser at its other end).
/// </summary>
public class DispenserComponent
{
	// Its id in the planet's transport, its entity, and its power consumer and generator.
	public int id;

	public int entityId;

	public int pcId;

	public int pgId;

	// The transport it belongs to.
	public PlanetTransport transport;

	// The item it deals in (its storage's filter).
	public int itemId;

	public StorageComponent storage;

	// Storage mode: it keeps its item for the player, sending or fetching (storageDirection); else it pairs with
	// the other dispensers of its item and delivers to the player (direction).
	public bool storageMode;

	public EDispenserDirectType storageDirection;

	public EDispenserDirectType direction;

	// Whether it takes back what the player recycles.
	public bool allowRecycle;

	// Whether it looks for a target that sends its item, or one that fetches it (none: pairs with none).
	public EDispenserTargetOp needTarget;

	// The items held up for the player, and the package its couriers carry.
	public DispenserPackage holdupPackage = new DispenserPackage(3);

	public DispenserPackage deliveryPackage = new DispenserPackage(1);

	// Its courier court (the couriers' yard and what they replenish).
	public DispenserCourt _court = new DispenserCourt();

	public ServingBox servingBox;

	// Its couriers.
	public bool enableCourier;

	public bool needCourier;

	public int courierCourierCount;

	public int courierRoundtripTicks;

	public bool settingsChanged;

	public int targetConveryorId;

	public int speedLevel;

	// The couriers out at work.
	public int fleetCursor;

	// The pairs: the item of each and the dispenser at its other end.
	public int[] itemIds = new int[0];

	public int[] itemPacks = new int[0];

	public int currentStationOrder;

	// Its power: the charge it may take, the state of its work.
	public int maxChargePower;

	public bool hasEnergy;

	public float workEnergyRatio100;

	public EDispenserIdleReason idleReason;

	// Its entity was removed.
	public bool isInvalid;

	// The colours of its states, and the notices of its couriers.
	public Color idleColor;

	public Color chargeColor;

	public Color activeColor;

	public Color inactiveColor;

	public System.Action onTransferItems;

	public System.Action onAddReplenish;

	public System.Action onRegEntity;

	public System.Action onUnregEntity;

	// It is paired with another dispenser.
	public bool pairing
	{
		get
		{
			return this.itemPacks.Length > 0;
		}
	}

	// The dispenser deals in the item: its storage keeps only that item, and its pairs are found anew.
	public void SetStorageItemId(int _itemId)
	{
		this.itemId = _itemId;
		for (int i = 0; i < this.storage.size; i++)
		{
			this.storage.grids[i].filter = _itemId;
			if (this.storage.grids[i].count == 0)
			{
				this.storage.grids[i].itemId = _itemId;
			}
		}
		if (this.transport != null)
		{
			this.transport.RefreshDispenserTraffic(this.id);
		}
	}

	// The couriers replenish the dispenser (1) or not (0).
	public void SetNeedCourier(int need)
	{
		this.needCourier = need != 0;
		this.settingsChanged = true;
	}

	// The dispenser serves the box of its factory.
	public void BindToServingBox(int servingBoxId)
	{
		PlanetFactory factory = this.transport.factory;
		this.servingBox = new ServingBox();
		this.servingBox.id = servingBoxId;
		for (int i = 1; i < factory.entityCursor; i++)
		{
			if (factory.entityPool[i].id == i && factory.entityPool[i].servingBoxId == servingBoxId)
			{
				this.servingBox.entityId = i;
			}
		}
	}
}
