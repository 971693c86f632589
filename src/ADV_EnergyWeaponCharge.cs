/// <summary>
/// Declares a combat-wait determinator with a single boolean flag and no methods.
/// </summary>
public class ADV_EnergyWeaponCharge : AdvisorCombatWaitDeterminator
{
	public bool canReport;
}
