// A planet's shield: the energy it can hold, what it has lost and what it holds in all.
public struct EnergyShieldData
{
	public long capacityMax;

	public long capacityLost;

	public long capacityTotal;
}
