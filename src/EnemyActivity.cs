// What an enemy of a hive is doing, by kind: each frame it moves the enemy's record and gives the place it is
// at (about the given relative place), its velocity and its heading. The hive keeps one for each enemy that has one.
public abstract class EnemyActivity
{
	public abstract void OnUpdate(ref EnemyData enemy, ref VectorLF3 relativePos, out VectorLF3 velocity, out VectorLF3 heading);
}
