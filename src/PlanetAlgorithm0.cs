/// <summary>
/// Overrides all three generation hooks of PlanetAlgorithm: terrain, vegetation and veins.
/// GenerateTerrain takes two doubles, modX and modY, from its caller.
/// </summary>
public class PlanetAlgorithm0 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVeins()
	{
	}
}
