using System.Runtime.CompilerServices;

// The base of every dashboard chart tile: the chart data it draws (place, size, stat plan) and the hooks the dashboard calls.
public class UIChart : ManualBehaviour
{
	// The dashboard that shows the tile, and the chart data the tile draws; the dashboard sets both.
	public UIDashboard dashboard;

	public ChartData chartData;

	// The stat plan of the chart data, in the running game's charts.
	public StatPlan basePlan
	{
		get
		{
			if (this.chartData == null || this.dashboard == null || this.dashboard.charts == null)
			{
				return null;
			}
			StatPlan[] pool = this.dashboard.charts.statPlans.pool;
			int id = this.chartData.statPlanId;
			if (id > 0 && id < pool.Length && pool[id] != null && pool[id].active)
			{
				return pool[id];
			}
			return null;
		}
	}

	public bool isOpened
	{
		get
		{
			return this.active;
		}
	}

	// The chart can follow a target when it draws a plan of the running game.
	public virtual bool couldTrack
	{
		get
		{
			return this.basePlan != null;
		}
	}

	public virtual bool isTracking
	{
		get
		{
			return false;
		}
	}

	// The data view of the chart's plan, and how the tip formats its reading.
	public object dataView;

	public UIChart.TipFormatSetting tipFormatSetting;

	public string tipFormatString;

	public string formatPerMinute = "{0}/min";

	public string formatPerSecond = "{0}/s";

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Refresh()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void OnFilterChanged()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SetTipFormatString()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SetObserveGroupPopupMenuButtons(UIPopupMenu popupMenu)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SetOtherGroupPopupMenuButtons(UIPopupMenu popupMenu)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void TrackingTarget(int obj)
	{
	}

	public struct TipFormatSetting
	{
		public int style1;

		public int style2;
	}
}
