/*
 * One row of the production statistics window, filled from a UIProductEntryData. ShowEntryData
 * hides the row when it has no data. Otherwise it writes the item's name and its production and
 * consumption counts, and points the row's menu button at the item and at a planet id taken from
 * the window's filter. The pointer handlers are empty, so hovering changes nothing here. The other
 * texts, tips, buffers and colors are held by the row but are not used by these methods.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIProductEntry : ManualBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	public UIProductEntryData entryData;

	public UIProductEntryData[] extraEntryData;

	[SerializeField]
	public Image itemIcon;

	[SerializeField]
	public UIButton favoriteBtn1;

	[SerializeField]
	public UIButton favoriteBtn2;

	[SerializeField]
	public UIButton favoriteBtn3;

	[SerializeField]
	public UIButton favoriteBtn4;

	[SerializeField]
	public UIButton favoriteBtn5;

	[SerializeField]
	public UIButton favoriteBtn6;

	[SerializeField]
	public UIButton showRawMaterialBtn;

	[SerializeField]
	public UIButton showEndProductBtn;

	[SerializeField]
	public UIButton refreshRefSpeedBtn;

	[SerializeField]
	public UIButton refreshStorageCountBtn;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public UIReferenceSpeedTipTrigger productRefSpeedTip;

	[SerializeField]
	public UIReferenceSpeedTipTrigger consumeRefSpeedTip;

	[SerializeField]
	public UIStorageCountTipTrigger storageCountTip;

	[SerializeField]
	public UIProductSimpleTipTrigger productSpeedTip;

	[SerializeField]
	public UIProductSimpleTipTrigger consumeSpeedTip;

	[SerializeField]
	public UIProductSimpleTipTrigger importSpeedTip;

	[SerializeField]
	public UIProductSimpleTipTrigger exportSpeedTip;

	[SerializeField]
	public UIProductSimpleTipTrigger chargeSpeedTip;

	[SerializeField]
	public UISimpleGeneralTip mouseHoverStatGraphTip;

	[SerializeField]
	public Text itemName;

	[SerializeField]
	public Text productLabel;

	[SerializeField]
	public Text consumeLabel;

	[SerializeField]
	public Text productText;

	[SerializeField]
	public Text consumeText;

	[SerializeField]
	public Text productUnitLabel;

	[SerializeField]
	public Text consumeUnitLabel;

	[SerializeField]
	public Text productRefSpeedText;

	[SerializeField]
	public Text consumeRefSpeedText;

	[SerializeField]
	public Text storageCountText;

	[SerializeField]
	public Text trashCountText;

	[SerializeField]
	public Text importStorageCountText;

	[SerializeField]
	public Text exportStorageCountText;

	[SerializeField]
	public Text importLabel;

	[SerializeField]
	public Text exportLabel;

	[SerializeField]
	public Text importText;

	[SerializeField]
	public Text exportText;

	[SerializeField]
	public Text importUnitLabel;

	[SerializeField]
	public Text exportUnitLabel;

	[SerializeField]
	public Text accumulatedText;

	[SerializeField]
	public Text energyConsumedText;

	[SerializeField]
	public Text peakText;

	public RawImage statGraph;

	[SerializeField]
	public Color zeroColor;

	[SerializeField]
	public Color productColor;

	[SerializeField]
	public Color consumeColor;

	[SerializeField]
	public Color importColor;

	[SerializeField]
	public Color exportColor;

	[SerializeField]
	public Color storageCountColor;

	[SerializeField]
	public Color totalEnergyColor;

	[SerializeField]
	public RectTransform rectTransform;

	[SerializeField]
	public UIStatisticsWindow productionStatWindow;

	[SerializeField]
	public GameObject swarmAbsorbAbilityGroup;

	public int columnDataCount;

	public int columnWidth;

	public int columnInterval;

	public int index;

	public double[] lvDivisors;

	public StringBuilder sb1;

	public StringBuilder sb2;

	public StringBuilder sb3;

	public UISimpleGeneralTip.TipSettings statGraphTipSetting;

	public GameData gameData;

	public ComputeBuffer productBuffer;

	public ComputeBuffer trafficBuffer;

	public ComputeBuffer[] extraProductBuffer;

	public Material material;

	public int lastTimeLevel;

	public int levelTick;

	public bool isPointerEnter;

	/// <summary>
	/// Five fixed divisors rising from 1 to 6000; none of the methods here read them.
	/// </summary>
	public const double LEVEL_1_DIVISOR = 1.0;

	public const double LEVEL_2_DIVISOR = 10.0;

	public const double LEVEL_3_DIVISOR = 60.0;

	public const double LEVEL_4_DIVISOR = 600.0;

	public const double LEVEL_5_DIVISOR = 6000.0;

	public int currentIndex;

	public float displayedAbsorbAbility;

	public float calculatedActiveNode;

	// The entry shows the item's name and what was made and used of it; an entry without data is hidden.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowEntryData()
	{
		// SetActive runs before the null check, so clearing entryData and calling this hides the
		// row instead of leaving stale text.
		base.gameObject.SetActive(this.entryData != null);
		if (this.entryData == null)
		{
			return;
		}
		ItemProto proto = LDB.items.Select(this.entryData.itemId);
		// If no item proto matches, the bare id shows instead; an unknown id 42 reads "42".
		this.itemName.text = (proto != null) ? proto.name : this.entryData.itemId.ToString();
		// Counts are written as plain longs with no unit or digit grouping, so 1500 shows as
		// "1500".
		this.productText.text = this.entryData.production.ToString();
		this.consumeText.text = this.entryData.consumption.ToString();
		// The row's menu is about its item on the window's planet (the local one where the filter names none).
		int astroId = this.productionStatWindow.astroFilter > 0 && this.productionStatWindow.astroFilter % 100 != 0 ? this.productionStatWindow.astroFilter : (GameMain.localPlanet != null ? GameMain.localPlanet.id : 0);
		// SetInfo runs only when the info type, item or planet id differs from what the button
		// holds, so refreshing the same row every frame leaves the button as it is; the two
		// trailing parameters are always 0.
		if (this.menuButton.infoType != UIGenericMenuButton.EInfoType.StatisticsUI || this.menuButton.param0 != this.entryData.itemId || this.menuButton.param1 != astroId)
		{
			this.menuButton.SetInfo(UIGenericMenuButton.EInfoType.StatisticsUI, this.entryData.itemId, astroId, 0, 0);
		}
	}

	/// <summary>
	/// IPointerEnterHandler requires this method; its body is empty, so it leaves isPointerEnter
	/// and the tips untouched.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	/// <summary>
	/// The exit counterpart, also empty.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
	}
}
