/// <summary>
/// Declares a combat determinator with no members beyond those it inherits.
/// </summary>
public class ADV_DFEliminated : AdvisorCombatDeterminator
{
}
