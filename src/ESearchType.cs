/// <summary>
/// Search kinds, where EnemyBase is 0 and HashBlock is 1.
/// </summary>
public enum ESearchType
{
	EnemyBase,
	HashBlock
}
