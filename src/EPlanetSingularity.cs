using System;

/// <summary>
/// Flag bits that combine, so 0x11 means TidalLocked together with ClockwiseRotate.
/// </summary>
[Flags]
public enum EPlanetSingularity
{
	None = 0,
	TidalLocked = 1,
	TidalLocked2 = 2,
	TidalLocked4 = 4,
	LaySide = 8,
	ClockwiseRotate = 0x10,
	MultipleSatellites = 0x20
}
