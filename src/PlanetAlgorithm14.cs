/// <summary>
/// Overrides only terrain and vegetation generation, so vein generation falls to the
/// PlanetAlgorithm base, and it exposes a public double constant.
/// </summary>
public class PlanetAlgorithm14 : PlanetAlgorithm
{
	public const double LAVAWIDTH = 0.12;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}
}
