/// <summary>
/// Research statistics plan; OnFree is empty, so freeing it leaves these arrays alone.
/// </summary>
[Generic(11, "研究统计项")]
public class TechStatPlan : StatPlan
{
	public override void OnFree()
	{
	}

	public int timeLevel;

	public int[] statFactoryIndices;

	public int statFactoriesCursor;

	public int statFactoriesCapacity;

	public long[] detail;
}
