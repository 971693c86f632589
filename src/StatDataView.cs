// What a chart's tip reads from its stat plan: the current reading, its fill and its averages.
public class StatDataView
{
	public double throughput;

	public float throughputFill;

	public RollingStat<long> speedAveg;

	public RollingStat<long> speedRolling;
}
