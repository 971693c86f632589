/// <summary>
/// One accumulator of a factory: the consumer that charges it, the generator that discharges it, and the
/// energy it holds.
/// </summary>
public class PowerAccumulatorComponent
{
	public int id;

	public int entityId;

	public int pcId;

	public int gid;

	public string name;

	public long curEnergy;

	public long maxEnergy;

	// The energy that went in (above 0) or out (below 0) last tick.
	public long currEnergyPerTick;

	// The tick it was last filled up, 0 while it is not full.
	public long lastFilledTick;

	// The most it takes in a second, 0 for no limit.
	public long maxChargePower;
}
