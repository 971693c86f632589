public struct EnemyData
{
	public int id;

	public int protoId;

	public int modelIndex;

	public VectorLF3 pos;

	public int hp;

	public EnemyFormation formation;
}
