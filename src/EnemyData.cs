public struct EnemyData
{
	public int id;

	public int protoId;

	public int modelIndex;

	public VectorLF3 pos;

	// The cutscenes name the position uPos.
	public VectorLF3 uPos
	{
		get
		{
			return this.pos;
		}
		set
		{
			this.pos = value;
		}
	}

	public int hp;

	public EnemyFormation formation;

	// The astro id of the hive the enemy belongs to (0: none).
	public int dfHiveAstroId;
	// The core of a ground base, for a ground base's enemy; null for others.
	public DFGBaseComponent dfGndCoreComponent;

	// Where a unit set by a scene starts: the astro it is placed at, the star's gravity there, its place and
	// rotation about the astro, and its local id.
	public int originAstroId;

	public float originStarGravity;

	public UnityEngine.Vector3 originPos;

	public UnityEngine.Quaternion originRot;

	public int localId;

	// How long a scene's unit lives, and the time its pattern ends.
	public float duration;

	public int patternEndTime;

	// The unit's movement pattern, and the colours it is drawn with.
	public int pattern;

	public UnityEngine.Color color;

	public UnityEngine.Color rimColor;

	// A scene's unit: the orbit it keeps its formation on, the model it is drawn with (its model index), the
	// size of its icon, its behaviour, the port it heads for, its combat speed, its place about its astro, its
	// rotation (as the universe sees it, and as shown), and its velocity.
	public AstroOrbitData formationPos;

	// A unit a scene sets on a planet: its orbit radius about the planet, its index in the hive, the enemy it
	// belongs to, the model it is drawn with (its model index), its place relative to the turning planet, its
	// rotation, the pitch it leans by, a value (unk0) nothing reads, its pattern's index, and whether it is set up and
	// alive.
	public float dfSpaceRadius;

	public int dfHiveIndex;

	public int owner;

	public int modelId
	{
		get
		{
			return this.modelIndex;
		}
		set
		{
			this.modelIndex = value;
		}
	}

	public float icon2DSize;

	public int behavior;

	public UnityEngine.Vector3 port2Pos;

	public float combatSpeed;

	public VectorLF3 originLPos;

	public UnityEngine.Quaternion uRot;

	public UnityEngine.Quaternion rot;

	public UnityEngine.Vector3 v;

	public UnityEngine.Vector3 runtimePosRelative;

	public float biasPitch;

	public float unk0;

	public int patternIdx;

	public bool initialized;

	public bool alive;

	// The unit component that shows the enemy (0: none, shown by its record).
	public int unitComponentId;

	// A record that an add has filled.
	public bool isInitialized
	{
		get
		{
			return this.protoId != 0;
		}
	}

	// The record is shown at the star: its place is its origin place about the star, and its model the one given
	// (-1 keeps its own).
	public void UpdateDisplayModel(StarData star, int modelIndex)
	{
		this.pos = star.uPosition + (VectorLF3)this.originPos;
		if (modelIndex >= 0)
		{
			this.modelIndex = modelIndex;
		}
	}
}
