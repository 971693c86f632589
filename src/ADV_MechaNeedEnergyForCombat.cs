/// <summary>
/// Declares a combat-wait determinator with one integer field and no methods.
/// </summary>
public class ADV_MechaNeedEnergyForCombat : AdvisorCombatWaitDeterminator
{
	public int broadCastInc;
}
