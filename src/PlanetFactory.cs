/// <summary>
/// The factory of one planet: the planet it stands on, its place in the game's factory pool and the
/// systems that run its buildings.
/// </summary>
public class PlanetFactory
{
	public GameData gameData;

	public PlanetData planet;

	public EnemyDFGroundSystem enemySystem;

	/// <summary>
	/// The place of this factory in GameData.factories.
	/// </summary>
	public int index;

	/// <summary>
	/// Whether the production statistics count this factory.
	/// </summary>
	public bool factoryStatActive;

	/// <summary>
	/// Item amounts held in the storages of this factory's buildings; made on first use.
	/// </summary>
	public ItemCountStorage entityStorage
	{
		get { return this._entityStorage ?? (this._entityStorage = new ItemCountStorage()); }
	}

	private ItemCountStorage _entityStorage;

	public FactorySystem factorySystem;

	public PowerSystem powerSystem;

	public PlanetTransport transport;

	// The entities of this factory by entity ID, and the prefab descriptions its entities refer to by index.
	public EntityData[] entityPool;

	public PrefabDesc[] prefabDescPool;

	public int planetId
	{
		get
		{
			return (this.planet != null) ? this.planet.id : 0;
		}
	}

	public void Init(GameData _gameData, PlanetData _planet, int _index)
	{
		this.gameData = _gameData;
		this.planet = _planet;
		this.index = _index;
		this.factoryStatActive = true;
		this.factorySystem = new FactorySystem();
		this.powerSystem = new PowerSystem();
		this.transport = new PlanetTransport();
		this.transport.Init(this);
	}

	// The vegetation of the planet and the cluster filter it is shown with.
	public VegeSystem vegeSystem = new VegeSystem();

	public void Free()
	{
		this.factorySystem = null;
		this.powerSystem = null;
		if (this.transport != null)
		{
			this.transport.Free();
		}
		this.transport = null;
		this.planet = null;
		this.gameData = null;
	}
}
