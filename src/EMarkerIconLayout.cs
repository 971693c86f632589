/// <summary>
/// Marker icon layouts banded by tens, from one-icon at 10 to four-icon at 40s.
/// </summary>
public enum EMarkerIconLayout
{
	None,
	NoIcon,
	OneIcon = 10,
	TwoIcon46 = 20,
	TwoIcon28,
	ThreeIcon813 = 30,
	ThreeIcon279,
	FourIcon7913 = 40,
	FourIcon8462
}
