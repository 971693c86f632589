/// <summary>
/// Item categories, with Unknown as 0 and Matrix as 11.
/// </summary>
public enum EItemType
{
	Unknown,
	Resource,
	Material,
	Component,
	Product,
	Logistics,
	Production,
	Decoration,
	Turret,
	Defense,
	DarkFog,
	Matrix
}
