public class EnemyDFGroundSystem
{
	public EnemyDFHiveSystem[] hives;

	// The enemies on the ground, by id; nothing in the game fills it.
	public EnemyData[] pool;

	// The count of each enemy proto under each owner (a base's enemy id), the module points each owner has
	// gathered, and the points as last refreshed.
	public System.Collections.Generic.Dictionary<(int owner, int protoId), int> absProtoCounts = new System.Collections.Generic.Dictionary<(int owner, int protoId), int>();

	public System.Collections.Generic.Dictionary<int, int> absModulePoints = new System.Collections.Generic.Dictionary<int, int>();

	public System.Collections.Generic.Dictionary<int, int> absModuleTemp = new System.Collections.Generic.Dictionary<int, int>();

	public void AddEnemyAbsProtoCount(int owner, int protoId, int count)
	{
		this.absProtoCounts.TryGetValue((owner, protoId), out int n);
		this.absProtoCounts[(owner, protoId)] = n + count;
	}

	// The owner is of no hive: its record carries no hive astro.
	public bool belongToNeutralAstro(int owner)
	{
		return this.pool == null || owner <= 0 || owner >= this.pool.Length || this.pool[owner].dfHiveAstroId == 0;
	}

	// Each module added to an owner gives it a point.
	public void AddEnemyAbsModulePoint(int owner, int modelId)
	{
		this.absModulePoints.TryGetValue(owner, out int n);
		this.absModulePoints[owner] = n + 1;
	}

	public void RefreshEnemyAbsModuleTemp(int owner)
	{
		this.absModulePoints.TryGetValue(owner, out int n);
		this.absModuleTemp[owner] = n;
	}
}
