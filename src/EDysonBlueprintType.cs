/// <summary>
/// Dyson blueprint kinds, with None at 0 and DysonSphere at 4.
/// </summary>
public enum EDysonBlueprintType
{
	None,
	SingleLayer,
	Layers,
	SwarmOrbits,
	DysonSphere
}
