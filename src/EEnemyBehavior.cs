/// <summary>
/// A byte-backed enemy behaviour that skips 8, jumping from Defense 7 to Engage 9.
/// </summary>
public enum EEnemyBehavior : byte
{
	None,
	Initial = 1,
	KeepForm = 2,
	SeekForm = 3,
	SeekTarget = 4,
	ApproachTarget = 5,
	OrbitTarget = 6,
	Defense = 7,
	Engage = 9
}
