/*
 * Holds the state of a Unity window built on ManualBehaviour: Inspector-assigned buttons, texts,
 * images, a slider and colors, plus runtime fields for timers, indices, game data references, a
 * message box and three int cost arrays. The class declares only fields, so any behaviour comes
 * from code that reads and writes them from outside.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIDFCommunicatorWindow : ManualBehaviour
{
	[SerializeField]
	public RectTransform conmmunicator;

	[SerializeField]
	public UIButton aggressiveIncBtn;

	[SerializeField]
	public UIButton aggressiveDecBtn;

	[SerializeField]
	public UIButton poseponeBtn;

	[SerializeField]
	public UIButton withdrawBtn;

	[SerializeField]
	public UIButton metaChooseBtn;

	[SerializeField]
	public UIButton[] propertyBtns;

	[SerializeField]
	public Image incBtnBg;

	[SerializeField]
	public Image decBtnBg;

	[SerializeField]
	public Image currentSelectIcon;

	[SerializeField]
	public Text costCnt;

	[SerializeField]
	public Text currentAggStateText;

	[SerializeField]
	public Text incCostCount;

	[SerializeField]
	public Text decCostCount;

	[SerializeField]
	public Text[] propertyCntTexts;

	[SerializeField]
	public Text currentAggValue;

	[SerializeField]
	public Text minimalDifficultyValue;

	[SerializeField]
	public Slider leveragePropSlider;

	[SerializeField]
	public Text leverageCntText;

	[SerializeField]
	public Text timerText;

	[SerializeField]
	public Text timerIncText;

	/// <summary>
	/// Header only adds a label above the following fields in the Unity Inspector; it does not
	/// change how they are serialized.
	/// </summary>
	[Header("Color & Settings")]
	[SerializeField]
	public Color activeColor;

	[SerializeField]
	public Color inactiveColor;

	[SerializeField]
	public Color itemEnoughTextColor;

	[SerializeField]
	public Color itemLackTextColor;

	[SerializeField]
	public Color itemEnoughColor;

	[SerializeField]
	public Color itemLackColor;

	[SerializeField]
	public Color changingTextColor;

	[SerializeField]
	public Color normalTimerTextColor;

	/// <summary>
	/// Plain float set in the Inspector; nothing here limits its range or units.
	/// </summary>
	[SerializeField]
	public float speed;

	public bool isSandBox;

	public long dfTruceTimer;

	public long timerChange;

	public int propertyIndex;

	public int matchIndex;

	public int costIndex;

	public GameData gameData;

	public GameHistoryData history;

	public int[] countOpt;

	public StringBuilder sb1;

	public UIMessageBox messageBox;

	/// <summary>
	/// Being const, 6006 is compiled into every caller that reads it, so changing it only takes
	/// effect where those callers are recompiled.
	/// </summary>
	public const int kMetaverseItemId = 6006;

	public int[] standardPropertyCost;

	public int[] riseDiffPropertyCost;

	public int[] lowerDiffPropertyCost;
}
