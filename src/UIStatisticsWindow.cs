/*
 * Drives the tabbed statistics window. Creation gives each tab button its tab number and fills the
 * time and astro combo boxes. Each opening rebuilds the astro lists, resets the period and astro
 * choice, and shows the production tab. SetTabIndex shows one panel and points timeBox and
 * astroBox at that tab's boxes, so all tabs share a single timeLevel and astroFilter. Every update
 * then rebuilds the production rows from the factories' item records, filtered by astro and name
 * and summed over the chosen period.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIStatisticsWindow : ManualBehaviour
{
	public struct UIAstroStatGroup
	{
		public int astroId;

		public KillStat[] killPool;
	}

	public struct UIStatGroup
	{
		public int starId;

		public int factoryIndex;

		public ProductStat[] productPool;

		public PowerStat[] powerPool;

		public TrafficStat[] trafficPool;

		public int[] itemIndices;

		public int poolCursor;

		public long energyConsumption;
	}

	public GameData gameData;

	public ProductionStatistics productionStat;

	public KillStatistics killStat;

	public TrafficStatistics trafficStat;

	/// <summary>
	/// Holds LOCAL_PLANET (0), ALL_GALAXY (-1), a planet id, or a star id times 100, as written
	/// into the astro boxes' ItemsData; for example, star 3 is 300.
	/// </summary>
	public int astroFilter;

	public int tabIndex;

	/// <summary>
	/// Holds the index into the time boxes' items: 0..4 pick a period (ONE_MIN..HUNDRED_H) and
	/// LEVEL_TOTAL (5) picks the total.
	/// </summary>
	public int timeLevel;

	public int favoriteMask;

	public int killFavoriteMask;

	public int sortMethod;

	public int rawMaterialFilter;

	public int endProductFilter;

	/// <summary>
	/// Holds the trimmed text of the name field; null or empty lets every item through.
	/// </summary>
	public string nameFilter;

	public UIProductEntryList productEntryList;

	public UIKillEntryList killEntryList;

	public UIStatGroup[] statGroup;

	public int statGroupCursor;

	public int statGroupCapacity;

	public UIAstroStatGroup[] astroStatGroup;

	public int astroStatGroupCursor;

	public UIAstroStatGroup mechaStatGroup;

	public long detailUpdateTick;

	public int lastListCursor;

	public int[] productLevelTicks;

	public int[] trafficLevelTicks;

	[SerializeField]
	public GameObject productPanel;

	[SerializeField]
	public GameObject powerPanel;

	[SerializeField]
	public GameObject researchPanel;

	[SerializeField]
	public GameObject dysonPanel;

	[SerializeField]
	public GameObject killPanel;

	[SerializeField]
	public GameObject performancePanel;

	[SerializeField]
	public UIProductEntry productEntry;

	[SerializeField]
	public UIProductEntry powerEntry;

	[SerializeField]
	public UIProductEntry researchEntry;

	[SerializeField]
	public UIProductEntry dysonEntry1;

	[SerializeField]
	public UIProductEntry dysonEntry2;

	[SerializeField]
	public UIProductEntry dysonEntry3;

	[SerializeField]
	public UIKillEntry killEntry;

	[SerializeField]
	public UIGenericMenuButton powerMenuButton;

	[SerializeField]
	public UIGenericMenuButton researchMenuButton;

	[SerializeField]
	public UIGenericMenuButton dysonMenuButton0;

	[SerializeField]
	public UIGenericMenuButton dysonMenuButton1;

	[SerializeField]
	public UIGenericMenuButton dysonMenuButton2;

	[SerializeField]
	public UIGenericMenuButton dysonMenuButton3;

	[SerializeField]
	public GameObject verticalTab;

	[SerializeField]
	public UIButton verMilUIBtn;

	[SerializeField]
	public UIButton verProUIBtn;

	[SerializeField]
	public UIButton verPowUIBtn;

	[SerializeField]
	public UIButton verResUIBtn;

	[SerializeField]
	public UIButton verDysUIBtn;

	[SerializeField]
	public UIButton verAchUIBtn;

	[SerializeField]
	public UIButton verPrpUIBtn;

	[SerializeField]
	public UIButton verPrfUIBtn;

	[SerializeField]
	public GameObject horizontalTab;

	[SerializeField]
	public UIButton horMilUIBtn;

	[SerializeField]
	public UIButton horDashUIBtn;

	[SerializeField]
	public UIButton horProUIBtn;

	[SerializeField]
	public UIButton horPowUIBtn;

	[SerializeField]
	public UIButton horResUIBtn;

	[SerializeField]
	public UIButton horDysUIBtn;

	[SerializeField]
	public UIButton horKilUIBtn;

	[SerializeField]
	public UIButton horAchUIBtn;

	[SerializeField]
	public UIButton horPrpUIBtn;

	[SerializeField]
	public UIButton horPrfUIBtn;

	[SerializeField]
	public GameObject newFeatureGo;

	[SerializeField]
	public UIButton favoriteFilter1;

	[SerializeField]
	public UIButton favoriteFilter2;

	[SerializeField]
	public UIButton favoriteFilter3;

	[SerializeField]
	public UIButton favoriteFilter4;

	[SerializeField]
	public UIButton favoriteFilter5;

	[SerializeField]
	public UIButton favoriteFilter6;

	[SerializeField]
	public UIButton killFavoriteFilter1;

	[SerializeField]
	public UIButton killFavoriteFilter2;

	[SerializeField]
	public UIButton killFavoriteFilter3;

	[SerializeField]
	public InputField productNameInputField;

	[SerializeField]
	public UIComboBox productSortBox;

	[SerializeField]
	public UIComboBox productTimeBox;

	[SerializeField]
	public UIComboBox productAstroBox;

	[SerializeField]
	public UIComboBox powerTimeBox;

	[SerializeField]
	public UIComboBox powerAstroBox;

	[SerializeField]
	public UIComboBox researchTimeBox;

	[SerializeField]
	public UIComboBox researchAstroBox;

	[SerializeField]
	public UIComboBox dysonTimeBox;

	[SerializeField]
	public UIComboBox dysonAstroBox;

	[SerializeField]
	public UIComboBox killSortBox;

	[SerializeField]
	public UIComboBox killTimeBox;

	[SerializeField]
	public UIComboBox killAstroBox;

	[SerializeField]
	public GameObject filterTagGo;

	[SerializeField]
	public RectTransform filterTagRt;

	[SerializeField]
	public Text filterTagText;

	[SerializeField]
	public Image filterTagIcon;

	[SerializeField]
	public UIButton closeFilterTagBtn;

	[SerializeField]
	public RectTransform productNameInputRt;

	[SerializeField]
	public RectTransform scrollContentRect;

	[SerializeField]
	public RectTransform scrollVbarRect;

	[SerializeField]
	public RectTransform scrollViewportRect;

	[SerializeField]
	public ScrollRect scrollRect;

	[SerializeField]
	public RectTransform killScrollContentRect;

	[SerializeField]
	public RectTransform killScrollVbarRect;

	[SerializeField]
	public RectTransform killScrollViewportRect;

	[SerializeField]
	public ScrollRect killScrollRect;

	[SerializeField]
	public UIStatisticsPowerDetailPanel powerDetailPanel;

	[SerializeField]
	public UIStatisticsDysonDetailPanel dysonDetailPanel;

	[SerializeField]
	public UIPerformancePanel performancePanelUI;

	[SerializeField]
	public UIAchievementPanel achievementPanelUI;

	[SerializeField]
	public UIMilestonePanel milestonePanelUI;

	[SerializeField]
	public UIPropertyWindow propertyPanelUI;

	public UIComboBox sortBox;

	/// <summary>
	/// This and astroBox are reassigned by SetTabIndex to the boxes of the current tab, and the
	/// change handlers read from them.
	/// </summary>
	public UIComboBox timeBox;

	public UIComboBox astroBox;

	/// <summary>
	/// A pool of row widgets that ComputeDisplayEntries only grows; rows past productEntriesLen
	/// stay in place with null data.
	/// </summary>
	public UIProductEntry[] productEntries;

	public int productEntriesLen;

	public UIKillEntry[] killEntries;

	public int killEntriesLen;

	public int lastBeginIndex;

	public float openTime;

	public bool isMilestoneTab;

	public bool isProductionTab;

	public bool isPowerTab;

	public bool isResearchTab;

	public bool isDysonTab;

	public bool isKillTab;

	public bool isAchievementTab;

	public bool isPerformanceTab;

	public bool isPropertyTab;

	/// <summary>
	/// Set while SetTabIndex writes box indices itself, so the change handlers do not copy those
	/// values back into timeLevel or astroFilter.
	/// </summary>
	public bool _event_lock;

	public int lastSortMethod;

	public int lastTimeLevel;

	public int lastAstroFilter;

	public bool activeUpdateExtraInfo;

	public int detailLv;

	public const int PLAYER = -2;

	public const int ALL_GALAXY = -1;

	public const int LOCAL_PLANET = 0;

	/// <summary>
	/// The favourite values are single bits (1, 2, 4, …, 32), so several can be combined in a mask
	/// such as favoriteMask.
	/// </summary>
	public const int FAVORITE_1 = 1;

	public const int FAVORITE_2 = 2;

	public const int FAVORITE_3 = 4;

	public const int FAVORITE_4 = 8;

	public const int FAVORITE_5 = 16;

	public const int FAVORITE_6 = 32;

	/// <summary>
	/// Tab numbers; the tab buttons carry these as their data, and SetTabIndex compares against
	/// them.
	/// </summary>
	public const int MILESTONE = 0;

	public const int PRODUCTION = 1;

	public const int POWER = 2;

	public const int RESEARCH = 3;

	public const int DYSON = 4;

	public const int ACHIEVEMENT = 5;

	public const int PERFORMANCE = 6;

	public const int PROPERTY = 7;

	public const int KILL = 8;

	public const int SORT_DEFAULT = 0;

	public const int SORT_PRODUCTION_DESC = 1;

	public const int SORT_PRODUCTION_ASC = 2;

	public const int SORT_CONSUMPTION_DESC = 3;

	public const int SORT_CONSUMPTION_ASC = 4;

	/// <summary>
	/// The period levels follow the order of the time box items, so a box's itemIndex can be used
	/// directly as timeLevel.
	/// </summary>
	public const int ONE_MIN = 0;

	public const int TEN_MIN = 1;

	public const int ONE_H = 2;

	public const int TEN_H = 3;

	public const int HUNDRED_H = 4;

	public const int LEVEL_TOTAL = 5;

	// The tab buttons hand their tab; each time box lists the periods (ONE_MIN .. HUNDRED_H, then the total); a time or
	// astro box takes the item whose name is typed into its field; the name field filters the rows.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		// Each button's data is the value its onClick hands to OnTabButtonClick as the tab.
		this.horProUIBtn.data = UIStatisticsWindow.PRODUCTION;
		this.horPowUIBtn.data = UIStatisticsWindow.POWER;
		this.horResUIBtn.data = UIStatisticsWindow.RESEARCH;
		this.horDysUIBtn.data = UIStatisticsWindow.DYSON;
		this.horKilUIBtn.data = UIStatisticsWindow.KILL;
		this.horPrfUIBtn.data = UIStatisticsWindow.PERFORMANCE;
		foreach (UIButton button in new UIButton[] { this.horProUIBtn, this.horPowUIBtn, this.horResUIBtn, this.horDysUIBtn, this.horKilUIBtn, this.horPrfUIBtn })
		{
			button.onClick += this.OnTabButtonClick;
		}
		foreach (UIComboBox box in new UIComboBox[] { this.productTimeBox, this.powerTimeBox, this.researchTimeBox, this.dysonTimeBox, this.killTimeBox })
		{
			// The item order must stay in step with ONE_MIN..LEVEL_TOTAL, because OnTimeBoxChange
			// stores the selected index as timeLevel.
			box.Items = new System.Collections.Generic.List<string> { "1 min".Translate(), "10 min".Translate(), "1 h".Translate(), "10 h".Translate(), "100 h".Translate(), "Total".Translate() };
			box.onItemIndexChanged.AddListener(this.OnTimeBoxChange);
		}
		foreach (UIComboBox box in new UIComboBox[] { this.productTimeBox, this.powerTimeBox, this.researchTimeBox, this.dysonTimeBox, this.killTimeBox, this.productAstroBox, this.powerAstroBox, this.researchAstroBox, this.dysonAstroBox, this.killAstroBox })
		{
			box.CanInput = true;
			box.m_Input.onEndEdit.AddListener(box.OnInputSubmit);
		}
		foreach (UIComboBox box in new UIComboBox[] { this.productAstroBox, this.powerAstroBox, this.researchAstroBox, this.dysonAstroBox, this.killAstroBox })
		{
			box.onItemIndexChanged.AddListener(this.OnAstroBoxChange);
		}
		// This listens to onEndEdit, so the filter changes when editing ends, not on each
		// keystroke.
		this.productNameInputField.onEndEdit.AddListener(this.OnNameFilterChange);
	}

	// The window opens on the production tab, over the total, with the figures of the local planet; the astro
	// boxes list the local planet, the whole galaxy, then each planet with a factory and its star.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		this.gameData = GameMain.data;
		this.productionStat = this.gameData.statistics.production;
		// The null-coalescing keeps the existing list and pooled rows when the window is opened
		// again, instead of making new ones.
		this.productEntryList = this.productEntryList ?? new UIProductEntryList();
		this.productEntries = this.productEntries ?? new UIProductEntry[0];
		foreach (UIComboBox box in new UIComboBox[] { this.productAstroBox, this.powerAstroBox, this.researchAstroBox, this.dysonAstroBox, this.killAstroBox })
		{
			// Items and ItemsData are parallel lists: the name at an index shows the astro value
			// at the same index.
			box.Items = new System.Collections.Generic.List<string> { "本地星球".Translate(), "统计全星系".Translate() };
			box.ItemsData = new System.Collections.Generic.List<int> { UIStatisticsWindow.LOCAL_PLANET, UIStatisticsWindow.ALL_GALAXY };
			for (int i = 0; i < this.gameData.factoryCount; i++)
			{
				PlanetData planet = this.gameData.factories[i].planet;
				// A star is added once, just before the first planet of it that has a factory. For
				// factories on planets of star 2, the value 200 comes first, then each planet id.
				if (!box.ItemsData.Contains(planet.star.id * 100))
				{
					box.Items.Add(planet.star.displayName);
					box.ItemsData.Add(planet.star.id * 100);
				}
				box.Items.Add(planet.displayName);
				box.ItemsData.Add(planet.id);
			}
		}
		// These are reset on every opening, so the period and astro choices do not carry over from
		// the last time the window was open.
		this.timeLevel = UIStatisticsWindow.LEVEL_TOTAL;
		this.astroFilter = UIStatisticsWindow.LOCAL_PLANET;
		// This must come last, because it selects box items from the timeLevel and astroFilter set
		// just above.
		this.SetTabIndex(UIStatisticsWindow.PRODUCTION);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		// The rows are rebuilt every update; on any tab but production the list comes out empty.
		this.ComputeDisplayEntries();
		this.milestonePanelUI._Update();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
		// The milestone button is hooked here and unhooked in _OnUnregEvent; the two must stay
		// paired, or a second registration would call the handler twice.
		this.horMilUIBtn.onClick += this.OnMilestoneTabClick;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
		this.horMilUIBtn.onClick -= this.OnMilestoneTabClick;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		this.milestonePanelUI._Close();
		// Clearing the flag means a reopened window does not think the milestone tab is still
		// showing.
		this.isMilestoneTab = false;
	}

	// The milestone tab: its panel lists the milestones the game has reached.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMilestoneTabClick(int data)
	{
		this.SetTabIndex(UIStatisticsWindow.MILESTONE);
		// Freeing and then initialising rebuilds the milestone panel from the current game data on
		// each click.
		this.milestonePanelUI._Free();
		this.milestonePanelUI._Init(this.gameData);
		this.milestonePanelUI._Open();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTabButtonClick(int tab)
	{
		this.SetTabIndex(tab);
	}

	// Only the panel of the tab is shown; its time and astro boxes are the window's, showing its period and astro.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetTabIndex(int tab)
	{
		this.tabIndex = tab;
		this.isProductionTab = tab == UIStatisticsWindow.PRODUCTION;
		this.isPowerTab = tab == UIStatisticsWindow.POWER;
		this.isResearchTab = tab == UIStatisticsWindow.RESEARCH;
		this.isDysonTab = tab == UIStatisticsWindow.DYSON;
		this.isKillTab = tab == UIStatisticsWindow.KILL;
		this.isPerformanceTab = tab == UIStatisticsWindow.PERFORMANCE;
		this.isMilestoneTab = tab == UIStatisticsWindow.MILESTONE;
		// Leaving the milestone tab closes its panel, since that panel is not switched by the
		// SetActive calls below.
		if (!this.isMilestoneTab)
		{
			this.milestonePanelUI._Close();
		}
		this.productPanel.SetActive(this.isProductionTab);
		this.powerPanel.SetActive(this.isPowerTab);
		this.researchPanel.SetActive(this.isResearchTab);
		this.dysonPanel.SetActive(this.isDysonTab);
		this.killPanel.SetActive(this.isKillTab);
		this.performancePanel.SetActive(this.isPerformanceTab);
		// Production, performance and milestone all fall through to the product boxes.
		this.timeBox = this.isPowerTab ? this.powerTimeBox : this.isResearchTab ? this.researchTimeBox : this.isDysonTab ? this.dysonTimeBox : this.isKillTab ? this.killTimeBox : this.productTimeBox;
		this.astroBox = this.isPowerTab ? this.powerAstroBox : this.isResearchTab ? this.researchAstroBox : this.isDysonTab ? this.dysonAstroBox : this.isKillTab ? this.killAstroBox : this.productAstroBox;
		this._event_lock = true;
		this.timeBox.itemIndex = this.timeLevel;
		// If astroFilter is not in this box's ItemsData, IndexOf gives -1.
		this.astroBox.itemIndex = this.astroBox.ItemsData.IndexOf(this.astroFilter);
		this._event_lock = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTimeBoxChange()
	{
		if (!this._event_lock)
		{
			// This works because the item order equals the level order; for example, index 2 is
			// ONE_H.
			this.timeLevel = this.timeBox.itemIndex;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnAstroBoxChange()
	{
		// An itemIndex of -1 means nothing is selected and would index outside ItemsData, so it is
		// skipped.
		if (!this._event_lock && this.astroBox.itemIndex >= 0)
		{
			this.astroFilter = this.astroBox.ItemsData[this.astroBox.itemIndex];
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnNameFilterChange(string text)
	{
		// Trimming makes text that is only spaces empty, so it matches every item.
		this.nameFilter = text.Trim();
	}

	// The factories the astro filter takes: the local planet's, every one, a planet's, or those of a star.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFactoryInFilter(PlanetFactory factory)
	{
		switch (this.astroFilter)
		{
		case UIStatisticsWindow.LOCAL_PLANET:
			// This compares by reference against the factory of the planet the game treats as
			// local.
			return factory == this.gameData.factory;
		case UIStatisticsWindow.ALL_GALAXY:
			return true;
		default:
			// A planet is matched by its id and a star by its id times 100; for example, a factory
			// on a planet of star 4 passes when astroFilter is 400.
			return factory.planet.id == this.astroFilter || factory.planet.star.id * 100 == this.astroFilter;
		}
	}

	// What the item's record counts in the chosen period: made (the level of the period, 1 min .. 100 h, in the
	// record's made counts) and used; over the total, all that was made and used. Use is counted in total only.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PeriodCounts(ProductStat stat, out long production, out long consumption)
	{
		// Index 0 of total is what was made and index 1 is what was used.
		production = stat.total[0];
		consumption = stat.total[1];
		if (this.timeLevel >= 0 && this.timeLevel < UIStatisticsWindow.LEVEL_TOTAL)
		{
			production = 0L;
			// Level blocks are LEVEL_LENGTH counts long and block 0 is skipped. For example,
			// timeLevel 2 (1 h) sums count from 3·LEVEL_LENGTH up to 4·LEVEL_LENGTH − 1.
			int begin = (this.timeLevel + 1) * ProductionStatistics.LEVEL_LENGTH;
			for (int i = begin; i < begin + ProductionStatistics.LEVEL_LENGTH; i++)
			{
				production += stat.count[i];
			}
		}
	}

	// One entry for each item that the factories of the astro filter have made or used, with what they made and used
	// in the period, whose name holds the name filter; none on the other tabs.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeDisplayEntries()
	{
		ItemProtoSet items = LDB.items;
		// The dictionary is keyed by item id, so the same item from several factories is merged
		// into one row.
		System.Collections.Generic.Dictionary<int, UIProductEntryData> datas = new System.Collections.Generic.Dictionary<int, UIProductEntryData>();
		// With isProductionTab in the loop condition, no factory is read on other tabs and the
		// dictionary stays empty, which empties the rows.
		for (int f = 0; f < this.gameData.factoryCount && this.isProductionTab; f++)
		{
			PlanetFactory factory = this.gameData.factories[f];
			// A missing factory, or one outside the astro filter, adds nothing through the empty
			// array.
			ProductStat[] stats = (factory != null && this.IsFactoryInFilter(factory)) ? this.productionStat.factoryStatPool[factory.index].productStats : new ProductStat[0];
			for (int i = 0; i < stats.Length; i++)
			{
				// The record's index is taken as the item id; proto can be null, and then the item
				// only passes when there is no name filter.
				ItemProto proto = items.Select(i);
				// Items a factory has never made or used are left out, as are items whose name
				// does not contain the filter (ignoring case).
				if ((stats[i].total[0] == 0L && stats[i].total[1] == 0L) || (!string.IsNullOrEmpty(this.nameFilter) && (proto == null || proto.name.IndexOf(this.nameFilter, System.StringComparison.OrdinalIgnoreCase) < 0)))
				{
					continue;
				}
				UIProductEntryData data;
				if (!datas.TryGetValue(i, out data))
				{
					data = datas[i] = new UIProductEntryData { itemId = i };
				}
				long production, consumption;
				this.PeriodCounts(stats[i], out production, out consumption);
				data.production += production;
				data.consumption += consumption;
			}
		}
		// Sorting by item id keeps the row order steady from frame to frame.
		this.productEntryList.entryDatas = datas.Values.OrderBy((UIProductEntryData d) => d.itemId).ToArray();
		this.productEntryList.entryDatasCursor = this.productEntryList.entryDatas.Length;
		this.productEntriesLen = this.productEntryList.entryDatasCursor;
		// New rows are cloned from the template under its parent, one at a time, until the pool
		// covers the entries.
		while (this.productEntries.Length < this.productEntriesLen)
		{
			UIProductEntry entry = Instantiate<UIProductEntry>(this.productEntry, this.productEntry.transform.parent);
			entry.productionStatWindow = this;
			this.productEntries = this.productEntries.Append(entry).ToArray();
		}
		for (int i = 0; i < this.productEntries.Length; i++)
		{
			// Every pooled row is refreshed; rows past the count get null data.
			this.productEntries[i].entryData = (i < this.productEntriesLen) ? this.productEntryList.entryDatas[i] : null;
			this.productEntries[i].ShowEntryData();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIStatisticsWindow()
		: base()
	{
	}
}
