/// <summary>
/// One power consumer of a factory: the network it draws from and the energy it asks for each tick.
/// </summary>
public class PowerConsumerComponent
{
	public int id;

	public int entityId;

	// The power network the consumer draws from, 0 for none.
	public int networkId;

	// The share of its demand that its network served (nothing in the build works it out yet).
	public float currEnergyRatio;

	public long requiredEnergy;

	// Nonzero for a consumer that takes its power from a ray receiver.
	public int gamma;

	// Whether the consumer is on a network (1) or not (0), and the energy it asks for this tick.
	public void GetRequiredEnergy(out int coverage, out int energy)
	{
		coverage = ((this.networkId > 0) ? 1 : 0);
		energy = (int)this.requiredEnergy;
	}

	// The consumer charges a store (a field generator charging the planet's field) rather than spending its energy.
	public bool isChargingMode;

	// The state of the network and of its coverage that the consumer's building last reported.
	public ENetworkStatus networkStatus;

	public ECoverageStatus coverageStatus;

	public void SetPCState(ENetworkStatus network, ECoverageStatus coverage)
	{
		this.networkStatus = network;
		this.coverageStatus = coverage;
	}

	// The energy it takes a tick at full work.
	public long workEnergyPerTick;

	// Whether the consumer's building works (a scene may switch it off and on).
	public bool isWorking = true;

	public void SetWorkState(bool isWorking)
	{
		this.isWorking = isWorking;
	}
}
