using System.Collections.Generic;

/// <summary>
/// A factory's sketch of its vein spots: the planets with mining reform data, by planet id.
/// </summary>
public class VeinSpotsSketch
{
	public Dictionary<int, int> miningReformData = new Dictionary<int, int>();
}
