/// <summary>
/// Declares a combat determinator that adds no fields or methods to its base.
/// </summary>
public class ADV_CloseToGroundBase : AdvisorCombatDeterminator
{
}
