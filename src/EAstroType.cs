/// <summary>
/// Astronomical object kinds, with the later kinds at spaced values 10, 15, 20 and 30.
/// </summary>
public enum EAstroType
{
	None,
	Star,
	Planet,
	Asteroid,
	Fortress = 10,
	Platform = 15,
	EnemyHive = 20,
	Anchor = 30
}
