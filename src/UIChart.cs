using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BlueprintTreatise;
using UnityEngine;
using UnityEngine.UI;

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
	public StatDataView dataView;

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

	// The layout of the chart's window: the time unit and rate of its refresh, and the window's size (its graph is 384×256).
	public UIChart.LayoutConfig layoutConfig = new UIChart.LayoutConfig();

	// What the user set in the chart's menus.
	public UIChart.Settings settings = new UIChart.Settings();

	// The layout chosen in the layout menu, and the entry clicked in its interval or range menu.
	public int layoutOp;

	public int layoutClickOp;

	// The chart's products by time unit; a chart that makes none reads the throughput over 10 samples.
	public StatProduct[] productPool = UIChart.ThroughputProducts();

	public static StatProduct[] ThroughputProducts()
	{
		StatProduct[] products = new StatProduct[(int)ETimeUnit.Last];
		for (int i = 0; i < products.Length; i++)
		{
			products[i] = new StatProduct(EStatKey.GameHistoryThroughput, 0, 10);
		}
		return products;
	}

	public string curBtnTitle;

	// The caption of the menus' arrow button; %BTNCAPTION% stands for the chosen layout.
	public string arrowBtnCaptionContent = "%BTNCAPTION%";

	[SerializeField]
	public Text layoutBtnText;

	// The tip's reading of the chart.
	[SerializeField]
	public Text resultText;

	[SerializeField]
	public Text warningTipText;

	public string warningTip = "{0}";

	// When the reading was last refreshed (long.MinValue: refresh now).
	public long updateTimestamp;

	// Whether the chart follows a running statistic.
	public bool driving;

	[SerializeField]
	public UIChartStylePainter selectorOnTab;

	[SerializeField]
	public UIChartTooltip tooltip;

	public Dictionary<EWarningKey, UIChart.Warning> warnings = new Dictionary<EWarningKey, UIChart.Warning>();

	public UIChart.ChartApplication application = new UIChart.ChartApplication();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerable<KeyValuePair<EWarningKey, UIChart.Warning>> GetAllWarnings()
	{
		return this.warnings;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetWarningText(string text)
	{
		this.warningTipText.text = text;
	}

	// The icons of the chart's pinned filters: the build pins none.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshIconsFromFilterPinSet()
	{
	}

	// A menu under the parent with a button for each entry; a click hands the entry's data to the button's handlers.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public GameObject Submenu(UIPopupMenu.SubType subType, RectTransform parent, string caption, List<UIPopupMenuButton.ButtonEntryData> entries)
	{
		UIPopupMenu menu = UIPopupMenu.Create<UIPopupMenu>(parent);
		menu.name = caption;
		menu.subType = subType;
		foreach (UIPopupMenuButton.ButtonEntryData entry in entries)
		{
			GameObject buttonObject = new GameObject("menu-button", typeof(RectTransform));
			buttonObject.transform.SetParent(menu.rectTrans, false);
			UIPopupMenuButton button = buttonObject.AddComponent<UIPopupMenuButton>();
			button.m_RectTransform = (RectTransform)buttonObject.transform;
			button.m_ParentMenu = menu;
			button.m_ChildMenu = entry.subMenu;
			button.ButtonText = entry.content;
			button.data = entry.data;
			button.m_Button = buttonObject.AddComponent<Button>();
			button.m_Button.onClick.AddListener(delegate
			{
				button.onMenuButtonClick?.Invoke(button.data);
			});
			menu.childButtons.Add(button);
		}
		return menu.gameObject;
	}

	// Releases a render texture a chart made for its image, and takes it off the image.
	public static void ReleaseCreatedTexture(RawImage image, ref RenderTexture texture)
	{
		if (texture == null)
		{
			return;
		}
		if (image && image.texture == texture)
		{
			image.texture = null;
		}
		texture.Release();
		Destroy(texture);
		texture = null;
	}

	// The time units; a click chooses one for the interval.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIPopupMenu CreateSelectIntervalMenu(UIPopupMenuButton parentBtn)
	{
		List<UIPopupMenuButton.ButtonEntryData> entries = new List<UIPopupMenuButton.ButtonEntryData>();
		for (ETimeUnit unit = ETimeUnit.Second; unit < ETimeUnit.Last; unit++)
		{
			entries.Add(new UIPopupMenuButton.ButtonEntryData { content = unit.ToString().Translate(), data = (int)unit });
		}
		return this.CreateClickMenu(parentBtn, "Time interval".Translate(), entries);
	}

	// The ranges of the statistic; a click chooses one.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIPopupMenu CreateObserveRangeMenu(UIPopupMenuButton parentBtn)
	{
		List<UIPopupMenuButton.ButtonEntryData> entries = new List<UIPopupMenuButton.ButtonEntryData>();
		foreach (EChartStatRange range in Enum.GetValues(typeof(EChartStatRange)))
		{
			entries.Add(new UIPopupMenuButton.ButtonEntryData { content = range.ToString().Translate(), data = (int)range });
		}
		return this.CreateClickMenu(parentBtn, "Observe range".Translate(), entries);
	}

	private UIPopupMenu CreateClickMenu(UIPopupMenuButton parentBtn, string caption, List<UIPopupMenuButton.ButtonEntryData> entries)
	{
		UIPopupMenu menu = this.Submenu(UIPopupMenu.SubType.SingleSelection, parentBtn.GetComponent<RectTransform>(), caption, entries).GetComponent<UIPopupMenu>();
		foreach (UIPopupMenuButton button in menu.childButtons)
		{
			button.onMenuButtonClick += (int data) => this.layoutClickOp = data;
		}
		return menu;
	}

	[Serializable]
	public class LayoutConfig
	{
		public ETimeUnit displayRefreshUnit;

		public float displayRefreshFrequencyPeriod = 1f;

		public float displayRefreshFrequencyTimes = 1f;

		public Rect windowSize = new Rect(0f, 0f, 384f, 256f);
	}

	[Serializable]
	public class Settings
	{
		public ETimeUnit displayRefreshUnit;

		public EChartObserveGroupSource observeGroupSource;

		public EChartStatRange statRange;

		// Which history the graph draws (2: the history, else the raw history).
		public int displayType;
	}

	public class Warning
	{
		public bool active;

		public string content;
	}

	// What the chart's tracker does and with which target.
	public class ChartApplication
	{
		public UIChart.Tracker tracker = new UIChart.Tracker();
	}

	public class Tracker
	{
		public Destractor destractorType;

		public int stationTarget;
	}

	public struct TipFormatSetting
	{
		public int style1;

		public int style2;
	}
}
