/// <summary>
/// View modes numbered 0 to 6 in declared order, with NONE last at 7.
/// </summary>
public enum EViewMode
{
	Normal,
	Build,
	Sail,
	Globe,
	Starmap,
	DysonEditor,
	MilkyWay,
	NONE
}
