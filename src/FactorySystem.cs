public class FactorySystem {
	// Assemblers by id; a slot whose id is 0 is free.
	public AssemblerComponent[] assemblerPool = new AssemblerComponent[8];

	public PlanetFactory factory;

	// Inserters by id; slot 0 is never used and a slot whose id is 0 is free.
	public InserterComponent[] inserterPool = new InserterComponent[8];

	public int inserterCursor = 1;

	// A new inserter for the entity, moving items from pickTarget to insertTarget: its id, which the entity keeps.
	public int NewInserterComponent(int entityId, int pickTarget, int insertTarget)
	{
		if (this.inserterCursor == this.inserterPool.Length)
		{
			System.Array.Resize(ref this.inserterPool, this.inserterPool.Length * 2);
		}
		int id = this.inserterCursor++;
		this.inserterPool[id].id = id;
		this.inserterPool[id].entityId = entityId;
		this.inserterPool[id].pickTarget = pickTarget;
		this.inserterPool[id].insertTarget = insertTarget;
		this.factory.entityPool[entityId].inserterId = id;
		return id;
	}

	// The inserter moves only the item (0: any).
	public void SetInserterFilter(int inserterId, int itemId)
	{
		this.inserterPool[inserterId].filter = itemId;
	}

	// Miners by id; a slot whose id is 0 is free.
	public MinerComponent[] minerPool = new MinerComponent[8];

	public int minerCursor = 1;

	// The armor model the mecha editor shows for this factory.
	public MechaArmorModel mechaArmorModel;
}
