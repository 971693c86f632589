/// <summary>
/// Signed axis directions, with None as 0 and PositiveX through NegativeZ as 1 to 6.
/// </summary>
public enum EDirection
{
	None,
	PositiveX,
	NegativeX,
	PositiveY,
	NegativeY,
	PositiveZ,
	NegativeZ
}
