/// <summary>
/// A byte-backed turret state: None, Searching, then Aiming.
/// </summary>
public enum EDFTurretState : byte
{
	None,
	Searching,
	Aiming
}
