/// <summary>
/// Icon layouts banded by tens: 10s hold one-icon layouts, rising to five-icon layouts at 50 and
/// 51.
/// </summary>
public enum EIconLayout
{
	None,
	NoIcon,
	Empty,
	OneIcon = 10,
	OneIconSmall,
	TwoIcon46 = 20,
	TwoIcon53,
	TwoIcon59,
	TwoIcon57,
	TwoIcon51,
	ThreeIcon813 = 30,
	ThreeIcon279,
	ThreeIcon573,
	ThreeIcon591,
	FourIcon7913 = 40,
	FourIcon8462,
	FiveIcon57913 = 50,
	FiveIconPenta
}
