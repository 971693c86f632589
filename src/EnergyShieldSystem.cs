/// <summary>
/// The planets' energy shields as a whole: how far above its capacity a field takes energy from its generators.
/// </summary>
public static class EnergyShieldSystem
{
	// The share of a field's capacity that its generators fill (1: up to the capacity).
	public static float supplyUpperCoefficient = 1f;

	public static float EnergySupplyUpperCoefficient()
	{
		return EnergyShieldSystem.supplyUpperCoefficient;
	}
}
