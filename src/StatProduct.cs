// One product of a chart: the statistic it reads, how often (ms) and over how many samples.
public class StatProduct
{
	public StatProduct(EStatKey _key, int _freqMillis, int _period)
	{
		this.key = _key;
		this.freqMillis = _freqMillis;
		this.period = _period;
	}

	public EStatKey key;

	public int freqMillis;

	public int period;
}
