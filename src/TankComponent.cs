// Value struct for one storage tank: the fluid it holds, how much, and how much it takes.
public struct TankComponent
{
	public int id;

	public int entityId;

	public int fluidId;

	public int fluidCount;

	public int fluidCapacity;
}
