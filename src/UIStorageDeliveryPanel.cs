public class UIStorageDeliveryPanel : ManualBehaviour
{
	public int generatorId;

	public int slot;

	public void OpenFuelGenerator(int generatorId, int slot)
	{
		this.generatorId = generatorId;
		this.slot = slot;
		base._Open();
	}

	// The power exchanger whose empty or full items (itemId) the panel delivers.
	public int exchangerId;

	public int itemId;

	public void OpenPowerExchangerStation(int exchangerId, int itemId)
	{
		this.exchangerId = exchangerId;
		this.itemId = itemId;
		base._Open();
	}

	// The panel closes where it is open.
	public void TryClose()
	{
		base._Close();
	}
}
