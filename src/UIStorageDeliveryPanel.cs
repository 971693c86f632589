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
}
