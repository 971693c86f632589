/// <summary>
/// Object kinds, where None and Entity share 0 and Craft is 6.
/// </summary>
public enum EObjectType
{
	None = 0,
	Entity = 0,
	Vegetable = 1,
	Vein = 2,
	Prebuild = 3,
	Enemy = 4,
	Ruin = 5,
	Craft = 6
}
