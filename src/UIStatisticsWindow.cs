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

	public int astroFilter;

	public int tabIndex;

	public int timeLevel;

	public int favoriteMask;

	public int killFavoriteMask;

	public int sortMethod;

	public int rawMaterialFilter;

	public int endProductFilter;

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

	public UIComboBox timeBox;

	public UIComboBox astroBox;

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

	public bool _event_lock;

	public int lastSortMethod;

	public int lastTimeLevel;

	public int lastAstroFilter;

	public bool activeUpdateExtraInfo;

	public int detailLv;

	public const int PLAYER = -2;

	public const int ALL_GALAXY = -1;

	public const int LOCAL_PLANET = 0;

	public const int FAVORITE_1 = 1;

	public const int FAVORITE_2 = 2;

	public const int FAVORITE_3 = 4;

	public const int FAVORITE_4 = 8;

	public const int FAVORITE_5 = 16;

	public const int FAVORITE_6 = 32;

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

	public const int ONE_MIN = 0;

	public const int TEN_MIN = 1;

	public const int ONE_H = 2;

	public const int TEN_H = 3;

	public const int HUNDRED_H = 4;

	public const int LEVEL_TOTAL = 5;

	// The window opens on the production tab with the figures of the local planet.
	public override void _OnOpen()
	{
		this.gameData = GameMain.data;
		this.productionStat = this.gameData.statistics.production;
		this.productEntryList = this.productEntryList ?? new UIProductEntryList();
		this.productEntries = this.productEntries ?? new UIProductEntry[0];
		this.isProductionTab = true;
		this.astroFilter = UIStatisticsWindow.LOCAL_PLANET;
	}

	public override void _OnUpdate()
	{
		this.ComputeDisplayEntries();
		this.milestonePanelUI._Update();
	}

	public override void _OnRegEvent()
	{
		this.horMilUIBtn.onClick += this.OnMilestoneTabClick;
	}

	public override void _OnUnregEvent()
	{
		this.horMilUIBtn.onClick -= this.OnMilestoneTabClick;
	}

	public override void _OnClose()
	{
		this.milestonePanelUI._Close();
		this.isMilestoneTab = false;
	}

	// The milestone tab: its panel lists the milestones the game has reached.
	public void OnMilestoneTabClick(int data)
	{
		this.isMilestoneTab = true;
		this.milestonePanelUI._Free();
		this.milestonePanelUI._Init(this.gameData);
		this.milestonePanelUI._Open();
	}

	// One entry for each item that the local planet's factory has made or used, with what it made and used so far;
	// none where the player stands on no planet with a factory.
	public void ComputeDisplayEntries()
	{
		PlanetFactory factory = this.gameData.factory;
		ProductStat[] stats = (factory != null) ? this.productionStat.factoryStatPool[factory.index].productStats : null;
		this.productEntryList.entryDatasCursor = 0;
		this.productEntryList.entryDatas = new UIProductEntryData[(stats != null) ? stats.Length : 0];
		for (int i = 0; i < this.productEntryList.entryDatas.Length; i++)
		{
			if (stats[i].total[0] != 0L || stats[i].total[1] != 0L)
			{
				this.productEntryList.entryDatas[this.productEntryList.entryDatasCursor++] = new UIProductEntryData { itemId = i, production = stats[i].total[0], consumption = stats[i].total[1] };
			}
		}
		this.productEntriesLen = this.productEntryList.entryDatasCursor;
		while (this.productEntries.Length < this.productEntriesLen)
		{
			UIProductEntry entry = Instantiate<UIProductEntry>(this.productEntry, this.productEntry.transform.parent);
			entry.productionStatWindow = this;
			this.productEntries = this.productEntries.Append(entry).ToArray();
		}
		for (int i = 0; i < this.productEntries.Length; i++)
		{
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
