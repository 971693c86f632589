// The range of a chart's statistic, chosen in its observe-range menu.
public enum EChartStatRange
{
}
