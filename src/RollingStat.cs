// A statistic over time: its samples (detail), the samples of its history in two forms, and their average.
public class RollingStat<T>
{
	// Which figure the charts show: the plain average or the average that rolls with delay.
	public const string SPEED_ORIGIN = "origin";

	public const string SPEED_ORIGIN_DELAY = "delay";

	public T[] detail;

	public T[] historyDetail;

	public T[] rawHistoryDetail;

	public double average;
}
