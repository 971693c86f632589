// A power network of a factory: its ID, the entity at its head, and the energy its pool holds.
public class PowerNetwork
{
	public int id;

	public int ptr;

	public long energyPool;

	// The share of the consumers' demand the network serves (0 to 1).
	public float consumerRatio;

	// The served share in percent, in the format given.
	public string ToString(string format)
	{
		return (this.consumerRatio * 100f).ToString(format);
	}

	// The energy pool of the network of the ID (none for another network).
	public long TotalPoolOfNetworkId(int netId)
	{
		return (netId == this.id) ? this.energyPool : 0L;
	}
}
