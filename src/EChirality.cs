/// <summary>
/// Two handedness values, with LeftHanded as the zero default.
/// </summary>
public enum EChirality
{
	LeftHanded,
	RightHanded
}
