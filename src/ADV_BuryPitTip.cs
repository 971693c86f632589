/// <summary>
/// Declares a combat-wait determinator carrying one integer range and three boolean flags, with no
/// methods.
/// </summary>
public class ADV_BuryPitTip : AdvisorCombatWaitDeterminator
{
	public int range;

	public bool hasBuilder;

	public bool hasUnit;

	public bool isTrySpawn;
}
