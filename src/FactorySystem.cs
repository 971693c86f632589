public class FactorySystem {
	// Assemblers by id; a slot whose id is 0 is free.
	public AssemblerComponent[] assemblerPool = new AssemblerComponent[8];

	// The armor model the mecha editor shows for this factory.
	public MechaArmorModel mechaArmorModel;
}
