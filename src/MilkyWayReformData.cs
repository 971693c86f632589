/// <summary>
/// Wraps a single int seed that is given to the constructor.
/// </summary>
public class MilkyWayReformData
{
	public int GalaxyPosRandomReformSeed;

	public MilkyWayReformData(int galaxyPosRandomReformSeed)
	{
		this.GalaxyPosRandomReformSeed = galaxyPosRandomReformSeed;
	}
}
