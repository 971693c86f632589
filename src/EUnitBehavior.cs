/// <summary>
/// Unit behaviours stored in one byte, with None as 0 and the default.
/// </summary>
public enum EUnitBehavior : byte
{
	None,
	Initialize,
	Recycled,
	KeepForm,
	SeekForm,
	Engage,
	Orbiting
}
