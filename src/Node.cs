/// <summary>
/// The end node of a swarm orbit: the distances from the star (`data`, the first `cout` of them) at which an
/// ejector's sails meet the orbit.
/// </summary>
public class Node
{
	public int cout;

	public float[] data = new float[0];
}
