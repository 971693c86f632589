/*
 * Drives one node of the tech tree UI: it tracks pointer hover, turns left and right clicks into
 * selection changes that it shares with its tree through `tree._selected`, and marks double clicks
 * for `centerViewNode`. `_OnInit` binds the `TechProto` handed in as data. `_OnUpdate` reads that
 * tech's `TechState` from `GameMain.history` to write the cost, state and percent texts. The start
 * and enqueue buttons run handlers that are attached in `_OnRegEvent` and detached in
 * `_OnUnregEvent`; these handlers check the history before they ask it to start or queue research.
 * `_OnUpdate`, `PreTechsUnlocked` and both handlers use `techProto` without a null check, so they
 * rely on `_OnInit` having returned true.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class UITechNode : ManualBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerClickHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
		// Both hover flags are set together, and cleared together on exit; nothing in this file
		// sets one without the other.
		this.isPointerEntered = true;
		this.isPointerEnteredIgnoreZoom = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		this.isPointerEntered = false;
		this.isPointerEnteredIgnoreZoom = false;
	}

	// A left click selects the node in its tree (a second one on the same button within 0.3 s also asks the
	// tree to centre its view on it); a right click takes the selection away from it.
	public void OnPointerClick(PointerEventData eventData)
	{
		// The button is stored as an int in `dblClickObj`, so the next click can compare against
		// it.
		int button = (int)eventData.button;
		double now = (double)Time.realtimeSinceStartup;
		// A double click needs the same button, a recorded earlier click (time above zero) and a
		// gap under 0.3 s: left at 10.0 then left at 10.2 gives 0.2 and counts, while a right
		// click at 10.2 does not.
		bool doubleClick = this.dblClickObj == button && this.dblClickTime > 0.0 && now - this.dblClickTime < 0.3;
		this.dblClickObj = button;
		// Time is reset to zero after a double click, so a third quick click starts a new pair:
		// clicks at 10.0, 10.2 and 10.35 give one double and then one single.
		this.dblClickTime = doubleClick ? 0.0 : now;
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			if (this.tree != null)
			{
				// The previous node is deselected so the tree shows one selection; it is skipped
				// when that node is this one, so a repeat click does not clear its own flag.
				if (this.tree._selected != null && this.tree._selected != this)
				{
					this.tree._selected.selected = false;
				}
				this.tree._selected = this;
				if (doubleClick)
				{
					this.tree.centerViewNode = this;
				}
			}
			// The flag is set even when no tree is linked.
			this.selected = true;
		}
		else if (eventData.button == PointerEventData.InputButton.Right && this.selected)
		{
			// A right click only acts on a selected node, and clears the tree's reference only if
			// it still points here.
			this.selected = false;
			if (this.tree != null && this.tree._selected == this)
			{
				this.tree._selected = null;
			}
		}
	}

	// The node of the tech given as its data.
	public override bool _OnInit()
	{
		// If data holds any other type, the method returns false and `techProto` stays null.
		this.techProto = this.data as TechProto;
		if (this.techProto == null)
		{
			return false;
		}
		this.titleText.text = this.techProto.name;
		return true;
	}

	public override void _OnRegEvent()
	{
		// Each `+=` here has a matching `-=` in `_OnUnregEvent` with the same method, so the two
		// must be changed together.
		this.startButton.onClick += this.OnStartButtonClick;
		this.enqueueButton.onClick += this.OnEnqueueButtonClick;
	}

	public override void _OnUnregEvent()
	{
		this.startButton.onClick -= this.OnStartButtonClick;
		this.enqueueButton.onClick -= this.OnEnqueueButtonClick;
	}

	// The cost (the hashes, and the items they take) and the state of the tech as the history has it.
	public override void _OnUpdate()
	{
		GameHistoryData history = GameMain.history;
		TechState state;
		// With no history or no state for this ID, the texts keep whatever they last showed.
		if (history == null || !history.techStates.TryGetValue(this.techProto.ID, out state))
		{
			return;
		}
		// The builder is created once and reused on every update.
		this.tmpsb = this.tmpsb ?? new StringBuilder();
		this.tmpsb.Clear();
		this.tmpsb.Append(state.hashNeeded).Append(" H");
		for (int i = 0; i < this.techProto.Items.Length; i++)
		{
			ItemProto itemProto = LDB.items.Select(this.techProto.Items[i]);
			// This is a ceiling division of `ItemPoints[i] * hashNeeded * uPointPerHash` by
			// `kPointPerItem`. For example, with points 3, hashNeeded 5, uPointPerHash 1 and
			// kPointPerItem 10, the result is (15 + 9) / 10 = 2, where plain division gives 1.
			// `ItemPoints` is indexed in step with `Items`.
			long count = (this.techProto.ItemPoints[i] * state.hashNeeded * state.uPointPerHash + TechProto.kPointPerItem - 1) / TechProto.kPointPerItem;
			// If `LDB.items` has no proto for the item, the numeric item ID is shown instead of a
			// name.
			this.tmpsb.Append("  ").Append((itemProto != null) ? itemProto.name : this.techProto.Items[i].ToString()).Append(" x").Append(count);
		}
		this.hashValueText.text = this.tmpsb.ToString();
		// The state key is tested in this order: unlocked, then the current research, then
		// researchable if all pre-techs are unlocked, and otherwise locked. The chosen key is then
		// translated.
		string stateKey = state.unlocked ? "已解锁" : ((history.currentTech == this.techProto.ID) ? "研究中" : (this.PreTechsUnlocked() ? "可研究" : "未解锁"));
		this.researchingText.text = stateKey.Translate();
		// The percent is left blank when the tech is unlocked, nothing has been uploaded, or
		// `hashNeeded` is not positive, which avoids dividing by zero. Integer division truncates,
		// so 333 of 1000 shows 33%.
		this.percentText.text = (state.unlocked || state.hashUploaded == 0L || state.hashNeeded <= 0L) ? "" : (state.hashUploaded * 100L / state.hashNeeded + "%");
	}

	// Whether every pre-tech of the tech, implicit ones too, is unlocked.
	public bool PreTechsUnlocked()
	{
		// Explicit and implicit pre-techs are checked the same way; a null list is skipped by the
		// inner loop's condition.
		int[][] lists = new int[][] { this.techProto.PreTechs, this.techProto.PreTechsImplicit };
		for (int i = 0; i < lists.Length; i++)
		{
			for (int j = 0; lists[i] != null && j < lists[i].Length; j++)
			{
				// The first locked pre-tech ends the check; if both lists are empty or null, the
				// result is true.
				if (!GameMain.history.TechUnlocked(lists[i][j]))
				{
					return false;
				}
			}
		}
		return true;
	}

	// The tech is researched now, once its pre-techs are unlocked.
	public void OnStartButtonClick(int data)
	{
		// The unlocked check comes first, so an unlocked tech shows that tip rather than the
		// pre-tech tip.
		if (GameMain.history.TechUnlocked(this.techProto.ID))
		{
			UIRealtimeTip.Popup("科技已解锁".Translate(), true);
			return;
		}
		if (!this.PreTechsUnlocked())
		{
			UIRealtimeTip.Popup("前置科技未解锁".Translate(), true);
			return;
		}
		GameMain.history.StartTech(this.techProto.ID);
	}

	// The tech joins the research queue, its locked pre-techs before it.
	public void OnEnqueueButtonClick(int data)
	{
		if (GameMain.history.TechUnlocked(this.techProto.ID))
		{
			UIRealtimeTip.Popup("科技已解锁".Translate(), true);
			return;
		}
		// Unlike the start button, this path checks only that the tech is not unlocked, and does
		// not test pre-techs here.
		GameMain.history.EnqueueTech(this.techProto.ID);
	}

	/// <summary>
	/// This is the tree whose `_selected` and `centerViewNode` the click handler writes.
	/// </summary>
	[SerializeField]
	public UITechTree tree;

	public RectTransform panelRect;

	[SerializeField]
	public CanvasGroup panelCanvas;

	[SerializeField]
	public CanvasGroup unlockCanvas;

	[SerializeField]
	public CanvasGroup costCanvas;

	[SerializeField]
	public CanvasGroup pCostCanvas;

	[SerializeField]
	public CanvasGroup startCanvas;

	[SerializeField]
	public CanvasGroup progressCanvas;

	[SerializeField]
	public Image bgImage;

	[SerializeField]
	public Image brImage;

	[SerializeField]
	public Image bd1Image;

	[SerializeField]
	public Image bd2Image;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public Text titleText2;

	[SerializeField]
	public Text prerequisiteText;

	[SerializeField]
	public Text preReqItem;

	[SerializeField]
	public Text developTipText;

	[SerializeField]
	public Text researchingText;

	[SerializeField]
	public Text levelText;

	[SerializeField]
	public Text percentText;

	[SerializeField]
	public Image techIcon;

	[SerializeField]
	public Text techDescText;

	[SerializeField]
	public RectTransform unlockGroup;

	[SerializeField]
	public RectTransform unlockIconBox;

	[SerializeField]
	public RectTransform prerequisiteGroup;

	[SerializeField]
	public int preReqMargin;

	[SerializeField]
	public Image preReqCheckOn;

	[SerializeField]
	public Image preReqCheckOff;

	[SerializeField]
	public Image preReqIcon;

	[SerializeField]
	public Image[] unlockIcons;

	[SerializeField]
	public UIButton[] unlockButtons;

	[SerializeField]
	public Text unlockText;

	[SerializeField]
	public RectTransform unlockTextTrans;

	[SerializeField]
	public RectTransform costBg;

	[SerializeField]
	public RectTransform costGroup;

	[SerializeField]
	public Image[] costIcons;

	[SerializeField]
	public UIButton[] costButtons;

	[SerializeField]
	public Text[] costCountTexts;

	[SerializeField]
	public RectTransform pCostGroup;

	[SerializeField]
	public Image[] pCostIcons;

	[SerializeField]
	public Text[] pCostCountTexts;

	[SerializeField]
	public RectTransform startGroup;

	[SerializeField]
	public Text hashValueText;

	[SerializeField]
	public UIButton startButton;

	[SerializeField]
	public UIButton enqueueButton;

	[SerializeField]
	public UIButton hashTip;

	[SerializeField]
	public Image startButtonImg;

	[SerializeField]
	public RectTransform startButtonRect;

	[SerializeField]
	public Sprite button_full;

	[SerializeField]
	public Sprite button_half;

	[SerializeField]
	public Text startButtonText;

	[SerializeField]
	public Text implicitReqTipText;

	[SerializeField]
	public RectTransform progressGroup;

	[SerializeField]
	public Image progressBar;

	[SerializeField]
	public Image progressDot;

	[SerializeField]
	public Text progressText;

	[SerializeField]
	public Text progressErrorText;

	[SerializeField]
	public Text progressSpeedText;

	[SerializeField]
	public UIButton buyoutButton;

	[SerializeField]
	public UIButton unlockDirectButton;

	[SerializeField]
	public UIButton preReqButton;

	[SerializeField]
	public RectTransform connGroup;

	[SerializeField]
	public RectTransform outputLine;

	[SerializeField]
	public Image outputArrow;

	[SerializeField]
	public RectTransform expandLine;

	[SerializeField]
	public RectTransform arrowPrefab;

	[NonSerialized]
	public RectTransform[] arrows;

	[NonSerialized]
	public Image[] connImages;

	[SerializeField]
	public Text mainLineTip;

	[Header("Settings")]
	[SerializeField]
	public Color bgColor0;

	[SerializeField]
	public Color bgColor1;

	[SerializeField]
	public Color bgColor2;

	[SerializeField]
	public Color bdColor1;

	[SerializeField]
	public Color bdColor2;

	[SerializeField]
	public Color bdColor3;

	[SerializeField]
	public Color bdColor4;

	[SerializeField]
	public Color bdColor5;

	[SerializeField]
	public Color bdColor6;

	[SerializeField]
	public Color titleColor0;

	[SerializeField]
	public Color titleColor1;

	[SerializeField]
	public Color speedColor0;

	[SerializeField]
	public Color speedColor1;

	[SerializeField]
	public Color stateColor0;

	[SerializeField]
	public Color stateColor1;

	[SerializeField]
	public Color lineTextColor0;

	[SerializeField]
	public Color lineTextColor1;

	[SerializeField]
	public Color buyoutNormalColor0;

	[SerializeField]
	public Color buyoutNormalColor1;

	[SerializeField]
	public Color buyoutMouseOverColor0;

	[SerializeField]
	public Color buyoutMouseOverColor1;

	[SerializeField]
	public Color buyoutPressedColor0;

	[SerializeField]
	public Color buyoutPressedColor1;

	[SerializeField]
	public int minWidth;

	[SerializeField]
	public int baseWidth;

	[SerializeField]
	public int maxWidth;

	[SerializeField]
	public int minHeight;

	[SerializeField]
	public int midHeight;

	[SerializeField]
	public int maxHeight;

	[SerializeField]
	public int maxUnlockHeight;

	[SerializeField]
	public Sprite defaultIcon;

	[SerializeField]
	public Sprite unpublishedIcon;

	[SerializeField]
	public Sprite outputArrowTrunk;

	[SerializeField]
	public Sprite outputArrowDefault;

	[SerializeField]
	public float reqTextScrollSpeed;

	public const int kGridSize = 46;

	public int descHeight;

	[NonSerialized]
	public bool selected;

	/// <summary>
	/// Assigned only by `_OnInit`, from data.
	/// </summary>
	[NonSerialized]
	public TechProto techProto;

	[NonSerialized]
	public int squeezeAmount;

	/// <summary>
	/// Holds the cost line that `_OnUpdate` builds.
	/// </summary>
	public StringBuilder tmpsb;

	public StringBuilder tmpsb2;

	public StringBuilder tmpsb3;

	public TextGenerationSettings reqTextSettings;

	public float reqTextOffset;

	public int straitIndex;

	[NonSerialized]
	public float focusState;

	public static bool ignorePublish;

	public const int kBlueprintTechID = 2701;

	public const int kBlueprintTechID_2 = 2702;

	public const int kBlueprintTechID_3 = 2703;

	public const int kBlueprintTechID_4 = 2704;

	public const int kBlueprintTechID_5 = 2705;

	public const int kBlueprintTechID_6 = 2706;

	public bool inTrunk;

	public bool showPropertyCostGroup;

	public bool isPointerEntered;

	public bool isPointerEnteredIgnoreZoom;

	/// <summary>
	/// Zero means there is no pending first click to pair with.
	/// </summary>
	public double dblClickTime;

	/// <summary>
	/// Holds the last clicked button, as an int.
	/// </summary>
	public int dblClickObj;

	public const int kEM = 6001;

	public const int kM_Energy = 6002;

	public const int kM_Structure = 6003;

	public const int kM_Info = 6004;

	public const int kM_Gravity = 6005;

	public const int kEMReq = 20;

	public static int[] metaReqQuantity;

	public static int[] metaReqType;
}
