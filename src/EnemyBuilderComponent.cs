/// <summary>
/// The builder of one dark fog structure, a record of the hive's builder pool (the hive parts' ticks take the pool).
/// </summary>
public struct EnemyBuilderComponent
{
}
