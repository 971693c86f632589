public struct EnemyData
{
	public int id;

	public int protoId;

	public int modelIndex;

	public VectorLF3 pos;

	public int hp;

	public EnemyFormation formation;

	// The core of a ground base, for a ground base's enemy; null for others.
	public DFGBaseComponent dfGndCoreComponent;
}
