/// <summary>
/// Declares a combat-wait determinator carrying three integer settings, with no methods.
/// </summary>
public class ADV_NeedReconstruct : AdvisorCombatWaitDeterminator
{
	public int buildingFilter;

	public int range;

	public int threshold;
}
