/// <summary>
/// Wraps a single float parameter for a planet algorithm.
/// </summary>
public struct PlanetAlgorithmParams
{
	public float param;
}
