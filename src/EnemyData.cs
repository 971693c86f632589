public struct EnemyData
{
	public int id;

	public int protoId;

	public int modelIndex;

	public VectorLF3 pos;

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
