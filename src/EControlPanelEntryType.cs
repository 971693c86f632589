/// <summary>
/// Control panel entry kinds where None and Planet share 0, and Max is 7.
/// </summary>
public enum EControlPanelEntryType
{
	None = 0,
	Planet = 0,
	InterstellarStation = 1,
	OrbitCollector = 2,
	LocalStation = 3,
	VeinCollector = 4,
	Dispenser = 5,
	Marker = 6,
	Max = 7
}
