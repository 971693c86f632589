/// <summary>
/// The space of the galaxy as the game runs it: the galaxy it spans and the cursor of its enemy
/// records.
/// </summary>
public class SpaceSector
{
	public GameData gameData;

	public GalaxyData galaxyData;

	public int enemyCursor;

	public EnemyData[] enemyPool;

	public PlanetData relay;

	public ObjectPool<EnemyFormation> formations;

	/// <summary>
	/// The number of astro slots of the sector, the length of every table kept by astro id.
	/// </summary>
	public int kTankCapacity
	{
		get
		{
			return (this.galaxyData != null) ? this.galaxyData.astrosTotalCount : 0;
		}
	}

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.galaxyData = _gameData.galaxy;
		this.enemyCursor = 1;
	}

	public void Free()
	{
		this.gameData = null;
		this.galaxyData = null;
		this.enemyCursor = 0;
	}
}
