/// <summary>
/// Explicit task codes with no zero member, so default(EGameLogicTaskExtra) is unnamed.
/// </summary>
public enum EGameLogicTaskExtra
{
	ContextCollect_BeforePower = 1100,
	ContextCollect_FactoryComponents = 1201,
	ContextCollect_EnemyGroundCombat = 1250,
	ContextCollect_Rocket = 2200,
	FactoryTransportInput = 1301,
	FactoryTank_And_Trash_And_EnemyGround = 2000
}
