public class FactorySystem {
	// Assemblers by id; a slot whose id is 0 is free.
	public AssemblerComponent[] assemblerPool = new AssemblerComponent[8];

	// Miners by id; a slot whose id is 0 is free.
	public MinerComponent[] minerPool = new MinerComponent[8];

	public int minerCursor = 1;

	// The factory the system belongs to.
	public PlanetFactory factory;

	// The armor model the mecha editor shows for this factory.
	public MechaArmorModel mechaArmorModel;
}
