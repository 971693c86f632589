// The prefab description of an enemy unit: the enemy proto it makes.
public class EnemyUnitPrefabDesc
{
	public int prototypeId;
}
