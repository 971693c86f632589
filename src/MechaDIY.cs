/// <summary>
/// A plain holder of two counters, nodeCounts and upgradeCounter.
/// </summary>
public class MechaDIY
{
	public int nodeCounts;
	public int upgradeCounter;
}
