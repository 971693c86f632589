/// <summary>
/// A struct holding one integer, HPRatio, which defaults to zero.
/// </summary>
public struct EnemyArmor
{
	public int HPRatio;
}
