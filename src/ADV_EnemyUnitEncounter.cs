/// <summary>
/// Declares a combat determinator with two integer settings and no methods.
/// </summary>
public class ADV_EnemyUnitEncounter : AdvisorCombatDeterminator
{
	public int detectRange;

	public int baseDistance;
}
