/// <summary>
/// Ray test skill kinds, with None at 0 and SkipUnitAndBattleBase at 9.
/// </summary>
public enum ERayTestSkillType
{
	None,
	generalProjectile,
	spaceLaserOneShot,
	spaceLaserSweep,
	lancerSpacePlasma,
	lancerLaserOneShot,
	lancerLaserSweep,
	humpbackPlasma,
	GetFullRes,
	SkipUnitAndBattleBase
}
