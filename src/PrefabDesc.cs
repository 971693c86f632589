public class PrefabDesc
{
	// Bit flags of the inventories the prefab's item is shown in (2: every item, 4: the items shown by default).
	public int buildInInventory;

	// The signal that stands for the prefab's building as an icon.
	public int signalId;

	// The building lets only the filtered item out of its output.
	public bool isOutputFiltered;

	// The room the building takes around its place: no other building may stand closer than the sum of both.
	public float buildRadius;

	// The building is a belt, an inserter or an addon (each placed by a build tool of its own).
	public bool isBelt;

	public bool isInserter;

	public bool isAddon;

	// The speed of a belt.
	public int beltSpeed;

	// The recipes an assembler of this model takes, and whether it is a lab.
	public ERecipeType assemblerRecipeType;

	public bool isLab;

	// The building holds a power node, an assembler, a power consumer that asks for the energy a tick at work.
	public bool isPowerNode;

	public bool isAssembler;

	public bool isPowerConsumer;

	public long workEnergyPerTick;

	// The building holds a storage of that many grids.
	public bool isStorage;

	public int storageSize;

	// The building holds a power generator that gives that energy a tick.
	public bool isPowerGen;

	public long genEnergyPerTick;

	// The building is a logistics station.
	public bool isStation;

	// The building is a fractionator.
	public bool isFractionator;

	// The building is a spraycoater.
	public bool isSpraycoater;

	// The building is a traffic monitor.
	public bool isMonitor;

	// The building holds a tank that takes that much fluid.
	public bool isTank;

	public int fluidStorageCount;

	// The building holds a miner of that type (None: it has none).
	public EMinerType minerType;

	// The prefab's object, and a copy of it made under the parent (none when there is no prefab).
	public UnityEngine.GameObject prefab;

	public UnityEngine.GameObject inst(UnityEngine.Transform parent)
	{
		if (this.prefab == null)
		{
			return null;
		}
		return UnityEngine.Object.Instantiate(this.prefab, parent);
	}

	// The entity of the local factory is a spraycoater.
	public static bool IsSpraycoaterEntity(int entityId)
	{
		PlanetFactory factory = (GameMain.data != null) ? GameMain.data.factory : null;
		if (factory == null || factory.entityPool == null || entityId <= 0 || entityId >= factory.entityPool.Length)
		{
			return false;
		}
		return factory.entityPool[entityId].id == entityId && factory.entityPool[entityId].spraycoaterId > 0;
	}

	// The model the prefab is drawn with (its index in the renderers' arrays) and its meshes by level of
	// detail, built and as a prebuild.
	public int modelIndex;

	public int lodCount;

	public UnityEngine.Mesh[] lodMesh;

	public UnityEngine.Mesh[] lodMeshPrebuild;

	// The kind of object the starmap shows the prefab as.
	public EStarmapObjectType starmapType;

	// The prefab's sound settings for a sound of its object: the build's prefabs hold none.
	public void InitAudioData(ref AudioDataLF au)
	{
	}
}
