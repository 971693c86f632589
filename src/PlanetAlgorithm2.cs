/// <summary>
/// Overrides only terrain and vegetation generation. Vein generation comes from the PlanetAlgorithm
/// base.
/// </summary>
public class PlanetAlgorithm2 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}
}
