namespace ProjectManagement.UI
{
	public static class DashboardUI
	{
		public static bool isInitialized;

		/// <summary>
		/// The chart being moved, and the chart being resized; null when there is none.
		/// </summary>
		public static ChartData draggingChart;

		public static ChartData resizingChart;

		/// <summary>
		/// Whether the page context menu is open.
		/// </summary>
		public static bool pageContextMenuOpen;

		public static void Init()
		{
			DashboardUI.isInitialized = true;
		}

		public static void Free()
		{
			DashboardUI.draggingChart = null;
			DashboardUI.resizingChart = null;
			DashboardUI.pageContextMenuOpen = false;
			ChartUI.SetHoveringChart(null);
			DashboardUI.isInitialized = false;
		}

		public static void GameTick()
		{
		}

		public static void ClosePageContextMenu()
		{
			DashboardUI.pageContextMenuOpen = false;
		}

		public static void SetDraggingchart(ChartData chart)
		{
			DashboardUI.draggingChart = chart;
		}

		public static void SetResizingchart(ChartData chart)
		{
			DashboardUI.resizingChart = chart;
		}

		/// <summary>
		/// The dragged chart is let go where it is.
		/// </summary>
		public static void OnDragchartReleased()
		{
			DashboardUI.draggingChart = null;
		}

		public static void OnResizechartReleased()
		{
			DashboardUI.resizingChart = null;
		}
	}
}
