/// <summary>
/// Overrides terrain and vegetation generation and leaves veins to the base class. Its static diff
/// helper belongs to this class alone, separate from the other algorithms' diff methods.
/// </summary>
public class PlanetAlgorithm1 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return 0f;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}
}
