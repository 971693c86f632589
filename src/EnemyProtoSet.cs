/// <summary>
/// Closes the generic ProtoSet over EnemyProto, the concrete set type the enemy and ruin resources are
/// loaded as.
/// </summary>
public class EnemyProtoSet : ProtoSet<EnemyProto>
{
}
