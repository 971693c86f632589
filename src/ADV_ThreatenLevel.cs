/// <summary>
/// Declares a combat determinator with one float setting and no methods.
/// </summary>
public class ADV_ThreatenLevel : AdvisorCombatDeterminator
{
	public float percent;
}
