/// <summary>
/// A byte-backed turret type starting at 1, with Plasma as 2.
/// </summary>
public enum EDFTurretType : byte
{
	Laser = 1,
	Plasma
}
