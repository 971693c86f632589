public enum EChartStyleType
{
	None,
	Generic,
	Background,
	Border
}
