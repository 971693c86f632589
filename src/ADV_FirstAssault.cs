/// <summary>
/// Declares a combat-wait determinator carrying two integer settings, with no methods.
/// </summary>
public class ADV_FirstAssault : AdvisorCombatWaitDeterminator
{
	public int checkLen;

	public int alarmRange;
}
