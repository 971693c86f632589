namespace ProjectManagement.UI
{
	public static class ChartUI
	{
		/// <summary>
		/// The chart under the pointer; null when there is none.
		/// </summary>
		public static ChartData hoveringChart;

		public static void SetHoveringChart(ChartData chart)
		{
			ChartUI.hoveringChart = chart;
		}
	}
}
