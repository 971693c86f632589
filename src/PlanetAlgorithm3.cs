/// <summary>
/// Overrides terrain and vegetation generation and keeps base vein generation. It also adds an
/// instance Lerp helper that takes a, b and t in that order, so callers must pass the two endpoints
/// before the blend value.
/// </summary>
public class PlanetAlgorithm3 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public double Lerp(double a, double b, double t)
	{
		return 0.0;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}
}
