/// <summary>
/// Axis selections, from None through single axes and pairs to XYZ.
/// </summary>
public enum EAxis
{
	None,
	X,
	Y,
	Z,
	XY,
	YZ,
	ZX,
	YX,
	ZY,
	XZ,
	XYZ
}
