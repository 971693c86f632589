/// <summary>
/// Eight spectral classes, with M at 0 and X at 7.
/// </summary>
public enum ESpectrType
{
	M,
	K,
	G,
	F,
	A,
	B,
	O,
	X
}
