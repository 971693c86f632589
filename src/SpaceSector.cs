/// <summary>
/// The space of the galaxy as the game runs it: the galaxy it spans and the cursor of its enemy
/// records.
/// </summary>
public class SpaceSector
{
	public GameData gameData;

	public GalaxyData galaxyData;

	public int enemyCursor;

	// The rotation that looks along forward with up above (the positions, in the scene and in the universe, do not turn it).
	public static UnityEngine.Quaternion OptimizedRotation2(UnityEngine.Vector3 forward, VectorLF3 uPos, UnityEngine.Vector3 up, VectorLF3 scenePos, VectorLF3 uPosRef)
	{
		return UnityEngine.Quaternion.LookRotation(forward, up);
	}

	// The universe velocity takes the rigid body's, and the universe position moves on by it for one tick.
	public static void UpdateRigidbody(UnityEngine.Rigidbody rigid, ref VectorLF3 uPos, ref VectorLF3 uVel)
	{
		uVel = rigid.velocity;
		uPos += uVel * (1.0 / 60.0);
	}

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

	// The planet environment asks for a check whether the sector's environment switches; nothing in
	// the build switches environments yet.
	public void checkEnvSwitch()
	{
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
