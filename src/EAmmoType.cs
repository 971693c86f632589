/// <summary>
/// A byte-backed ammo kind from None 0 to EMCapsule 6.
/// </summary>
public enum EAmmoType : byte
{
	None,
	Bullet,
	Laser,
	Cannon,
	Plasma,
	Missile,
	EMCapsule
}
