// A fractionator of a factory: its id, its entity, and the fluid it holds in, the products it made and the fluid
// it lets out.
public struct FractionatorComponent
{
	public int id;

	public int entityId;

	public int fluidInputCount;

	public int productOutputCount;

	public int fluidOutputCount;
}
