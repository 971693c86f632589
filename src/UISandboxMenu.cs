/*
 * Builds the sandbox placement menu and keeps it in step with the player's PlayerAction_Plant.
 * Categories 0 and 1 fill eight child buttons from the vein table that StaticLoad builds once,
 * while categories 2 and 3 switch to the cursor-mode group; child clicks pass the chosen vein or
 * object to actionPlant. _OnUpdate caches a deduplicated vegetation list per planet theme and lays
 * out the vegetation buttons. _OnLateUpdate redraws the highlights, mirrors actionPlant's flags
 * into the controls and slides the panels by their alpha fields, while two sliders convert to the
 * mining speed scale and the fast-build batch size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISandboxMenu : ManualBehaviour
{
	[SerializeField]
	public UIButton[] categoryButtons;

	[SerializeField]
	public Image[] categoryIcons;

	[SerializeField]
	public Text[] categoryTips;

	[SerializeField]
	public UIButton[] childButtons;

	[SerializeField]
	public Image[] childIcons;

	[SerializeField]
	public UIToggle veinRandomRotToggle;

	[SerializeField]
	public GameObject veinAmountSliderGO;

	[SerializeField]
	public Slider veinAmountSlider;

	[SerializeField]
	public Text veinAmountText;

	[SerializeField]
	public UIToggle veinFilterToggle;

	[SerializeField]
	public UIToggle vegeFilterToggle;

	[SerializeField]
	public GameObject infiniteItemTip;

	[SerializeField]
	public RectTransform panelBgRect;

	[SerializeField]
	public RectTransform generalGroup;

	[SerializeField]
	public RectTransform vegeScrollViewConent;

	[SerializeField]
	public RectTransform vegeGroup;

	[SerializeField]
	public RectTransform localVegeGroup;

	[SerializeField]
	public RectTransform otherVegeGroup;

	[SerializeField]
	public CanvasGroup localVegeCanvas;

	[SerializeField]
	public CanvasGroup otherVegeCanvas;

	[SerializeField]
	public UIButton vegeButtonPrefab;

	[SerializeField]
	public List<UIButton> localVegeButtons;

	[SerializeField]
	public List<UIButton> otherVegeButtons;

	[SerializeField]
	public RectTransform toolsGroup;

	[SerializeField]
	public CanvasGroup toolsCanvas;

	[SerializeField]
	public Slider fastBuildBatchSizeSlider;

	[SerializeField]
	public Text fastBuildBatchSizeText;

	[SerializeField]
	public Text fastBuildTip;

	[SerializeField]
	public UIButton instantDismantleBtn;

	[SerializeField]
	public Image instantDismantleCheck;

	[SerializeField]
	public CanvasGroup mainCanvas;

	[SerializeField]
	public CanvasGroup childCanvas;

	[SerializeField]
	public CanvasGroup uxCanvas;

	[SerializeField]
	public UIButton uxSingleButton;

	[SerializeField]
	public UIButton uxAreaButton;

	[SerializeField]
	public GameObject childGroup;

	[SerializeField]
	public GameObject uxGroup;

	public int currentCategory;

	public const int kMaxVeinCategory = 2;

	public const int kMaxVeinChild = 8;

	/// <summary>
	/// Same value as the data that OnChildButtonClick treats as the monitor in category 2.
	/// </summary>
	public const int kMonitorProtoId = 2030;

	public static bool staticLoaded;

	/// <summary>
	/// 2 by 8 table indexed [category, child], filled by StaticLoad.
	/// </summary>
	public static VeinProto[,] veinProtos;

	public int lastTheme;

	public Dictionary<int, List<int>> planetVegesDic = new Dictionary<int, List<int>>();

	public Dictionary<int, UIButton> vegeButtonDic = new Dictionary<int, UIButton>();

	public StringBuilder sb = new StringBuilder();

	public Player player;

	public PlayerController playerController;

	public PlayerAction_Plant actionPlant;

	public float mainAlpha;

	public float childAlpha;

	public float uxAlpha;

	public float localVegeAlpha;

	public float otherVegeAlpha;

	public float toolsAlpha;

	public const int minVeinAmount = 1;

	public const int maxVeinAmount = 1000000000;

	/// <summary>
	/// Batch sizes in slider order: steps 0 to 6 map to these values.
	/// </summary>
	public const int FAST_BUILD_BATCH_SIZE_0 = 0;

	public const int FAST_BUILD_BATCH_SIZE_1 = 1;

	public const int FAST_BUILD_BATCH_SIZE_2 = 5;

	public const int FAST_BUILD_BATCH_SIZE_3 = 10;

	public const int FAST_BUILD_BATCH_SIZE_4 = 50;

	public const int FAST_BUILD_BATCH_SIZE_5 = 100;

	public const int FAST_BUILD_BATCH_SIZE_6 = 1000;

	public bool showGeneralGroup
	{
		get
		{
			// Categories 2 and 3 hide the general group; any other category shows it only while
			// sandbox tools are on.
			if (currentCategory != 2 && currentCategory != 3)
			{
				return GameMain.sandboxToolsEnabled;
			}
			return false;
		}
	}

	public bool isRemovalMode
	{
		get
		{
			// Categories 0, 1 and 2 count as removal mode; 3 and any other value do not.
			if (currentCategory != 0 && currentCategory != 1)
			{
				return currentCategory == 2;
			}
			return true;
		}
	}

	public static void StaticLoad()
	{
		if (!staticLoaded)
		{
			staticLoaded = true;
			veinProtos = new VeinProto[2, 8];
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					// Vein id is 8 + category × 8 + child, so category 0 covers ids 8 to 15 and
					// category 1 covers ids 16 to 23.
					veinProtos[i, j] = LDB.veins.Select(8 + i * 8 + j);
				}
			}
		}
	}

	public VeinProto GetVeinProto(int category, int child)
	{
		return veinProtos[category, child];
	}

	public override void _OnCreate()
	{
		// The area cursor button starts disabled, and _OnLateUpdate recomputes that flag each
		// frame.
		uxAreaButton.disabled = true;
		actionPlant = playerController.actionPlant;
		UpdateMainUIs();
		UpdateUXPanelHotKey();
		((RectTransform)vegeScrollViewConent.transform.parent).sizeDelta = new Vector2(1080f, vegeScrollViewConent.transform.parent.parent.GetComponent<RectTransform>().sizeDelta.y);
		vegeScrollViewConent.sizeDelta = new Vector2(1060f, vegeScrollViewConent.sizeDelta.y);
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		player = GameMain.mainPlayer;
		playerController = player.controller;
		actionPlant = playerController.actionPlant;
		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		EventSystem.AddUIButtonClickListener(instantDismantleBtn, OnInstantDismantleBtnClick);
		EventSystem.AddUIButtonClickListener(uxSingleButton, OnUXCursorButtonClick);
		EventSystem.AddUIButtonClickListener(uxAreaButton, OnUXCursorButtonClick);
		// The slider value is set before its listener is added, so loading it here does not write
		// the scale back through OnVeinAmountValueChange.
		veinAmountSlider.value = OilRateToAmount((int)(DSPGame.globalOption.miningSpeedScale * 100f + 1E-07f));
		EventSystem.AddSliderOnValueChangedIntListener(veinAmountSlider, OnVeinAmountValueChange);
		EventSystem.AddSliderOnValueChangedIntListener(fastBuildBatchSizeSlider, OnFastBuildBatchSizeValueChange);
		// Fills the vein table before any category can be shown.
		StaticLoad();
	}

	public override void _OnUnregEvent()
	{
		EventSystem.RemoveUIButtonClickListener(instantDismantleBtn, OnInstantDismantleBtnClick);
		EventSystem.RemoveUIButtonClickListener(uxSingleButton, OnUXCursorButtonClick);
		EventSystem.RemoveUIButtonClickListener(uxAreaButton, OnUXCursorButtonClick);
		EventSystem.RemoveSliderOnValueChangedIntListener(veinAmountSlider, OnVeinAmountValueChange);
		EventSystem.RemoveSliderOnValueChangedIntListener(fastBuildBatchSizeSlider, OnFastBuildBatchSizeValueChange);
	}

	public override void _OnOpen()
	{
		ResetGroupAlphas();
	}

	public override void _OnClose()
	{
		// Closing the menu switches sandbox tools off for the whole game.
		GameMain.sandboxToolsEnabled = false;
	}

	public override void _OnUpdate()
	{
		UpdateUXPanelHotKey();
		if (!player.sailing)
		{
			// lastTheme starts at 0, so the first planet with a non-zero theme triggers a build.
			if (lastTheme != player.planetData.theme)
			{
				lastTheme = player.planetData.theme;
				if (!planetVegesDic.ContainsKey(lastTheme))
				{
					List<int> list = new List<int>();
					ThemeProto themeProto = LDB.themes.Select(lastTheme);
					if (themeProto != null)
					{
						// Null groups among the theme's six vegetable groups are skipped; ids
						// above 0 join the list once each, in first-seen order.
						int[][] vegeGroups = new int[][] { themeProto.Vegetables0, themeProto.Vegetables1, themeProto.Vegetables2, themeProto.Vegetables3, themeProto.Vegetables4, themeProto.Vegetables5 };
						for (int i = 0; i < vegeGroups.Length; i++)
						{
							if (vegeGroups[i] == null)
							{
								continue;
							}
							for (int j = 0; j < vegeGroups[i].Length; j++)
							{
								int displayProtoId = vegeGroups[i][j];
								if (displayProtoId > 0 && !list.Contains(displayProtoId))
								{
									list.Add(displayProtoId);
								}
							}
						}
					}
					// Cached per theme, as an empty list if the theme proto is missing, so
					// returning to a theme skips the rebuild.
					planetVegesDic[lastTheme] = list;
				}
				SetVegeLayout();
			}
		}
		infiniteItemTip.SetActive(GameMain.sandboxToolsEnabled);
	}

	public override void _OnLateUpdate()
	{
		for (int i = 0; i < 3; i++)
		{
			// Selected category: faint background (0.07), cyan icon and tip, tip raised by 22; the
			// others get 0.5 and grey.
			categoryButtons[i].transitions[0].normalColor.a = ((i == currentCategory) ? 0.07f : 0.5f);
			bool flag = i == currentCategory;
			Image obj = categoryIcons[i];
			Color color = (flag ? new Color(0.17254902f, 0.87058824f, 1f, 1f) : new Color(0.66f, 0.66f, 0.66f, 1f));
			Color color2 = color;
			categoryTips[i].color = color2;
			obj.color = color2;
			RectTransform obj2 = categoryTips[i].rectTransform;
			Vector2 localPosition = ((!flag) ? new Vector2(0f, 0f) : new Vector2(0f, 22f));
			categoryIcons[i].color = color;
			categoryTips[i].rectTransform.localScale = new Vector3(1f, 1f, 1f);
			obj2.localPosition = localPosition;
			categoryIcons[i].rectTransform.localPosition = new Vector2(0f, 11f);
			categoryIcons[i].rectTransform.localScale = new Vector3(1f, 1f);
			// Child buttons respond only once mainAlpha reaches 1; the UX group responds only when
			// childAlpha truncates to 0, which for non-negative values means below 1.
			childCanvas.interactable = mainAlpha >= 1f;
			childCanvas.blocksRaycasts = mainAlpha >= 1f;
			uxCanvas.interactable = (float)(int)childAlpha == 0f;
			uxCanvas.blocksRaycasts = (float)(int)childAlpha == 0f;
			veinFilterToggle.isOn = actionPlant.veinFilterStatus;
			vegeFilterToggle.isOn = actionPlant.vegeFilterStatus;
			veinRandomRotToggle.isOn = actionPlant.randomRotate;
			fastBuildBatchSizeSlider.value = FastBuildBatchSizeToIndex(actionPlant.fastBuildBatchSize);
			instantDismantleCheck.enabled = actionPlant.instantDismantle;
			if (uxAreaButton.graphicRaycaster == null)
			{
				uxAreaButton.graphicRaycaster = mainCanvas.GetComponent<GraphicRaycaster>();
			}
			// The frame that first fetches eventCamera returns here, so the panel positions and
			// cursor highlights wait until the next frame.
			if (uxAreaButton.eventCamera == null)
			{
				uxAreaButton.eventCamera = uxAreaButton.graphicRaycaster.eventCamera;
				return;
			}
			uxAreaButton.disabled = true;
			GameObject lastPointerEnterObj = uxAreaButton.eventCamera.GetComponent<UIButtonEvent>().lastPointerEnterObj;
			Button component = (VFInput.onGUI ? lastPointerEnterObj : null)?.GetComponent<Button>();
			RectTransform rectTransform = ((lastPointerEnterObj != null) ? (lastPointerEnterObj.transform as RectTransform) : null);
			// The area cursor button is disabled while the last hovered object is smaller than 40
			// by 40, carries one of the listed names, or is an interactable button with no rect
			// transform.
			uxAreaButton.disabled = (component != null && component.interactable && rectTransform == null) || (rectTransform != null && ((rectTransform.rect.width < 40f && rectTransform.rect.height < 40f) || (rectTransform.name == "if0" || rectTransform.name == "if1" || rectTransform.name == "if2" || rectTransform.name == "if3" || rectTransform.name == "if4" || rectTransform.name == "if5" || rectTransform.name == "if6" || rectTransform.name == "if7" || rectTransform.name == "if8" || rectTransform.name == "if9" || rectTransform.name == "if10" || rectTransform.name == "if11" || rectTransform.name == "if12" || rectTransform.name == "if13" || rectTransform.name == "if14" || rectTransform.name == "if15" || rectTransform.name == "click" || rectTransform.name == "button" || rectTransform.name == "shade0" || rectTransform.name == "shade1") || rectTransform.name == "item-detailed"));
		}
		// The general group slides from x = 450 at mainAlpha 0 to -panelBgRect.x at 1; with
		// panelBgRect.x = -100 that is 100.
		generalGroup.anchoredPosition = new Vector2(450f - (450f + panelBgRect.anchoredPosition.x) * mainAlpha, 0f);
		// The tools and vegetation groups slide left by 400 and 1000 units times their alphas.
		toolsGroup.anchoredPosition = new Vector2(0f - toolsAlpha * 400f, 0f);
		vegeGroup.anchoredPosition = new Vector2(0f - localVegeAlpha * 1000f, 0f);
		// Cursor type 0 marks the single button and 1 the area button; the active one gets a faint
		// background, a cyan icon and 1.2 scale.
		uxSingleButton.transitions[0].normalColor.a = ((actionPlant.cursorType == 0) ? 0.07f : 0.5f);
		Image image = (Image)uxSingleButton.transitions[0].targetGraphic;
		Color color3 = ((actionPlant.cursorType == 0) ? new Color(0.17254902f, 0.87058824f, 1f, 1f) : new Color(0.66f, 0.66f, 0.66f, 1f));
		Color color4 = color3;
		((RectTransform)image.transform).localScale = ((actionPlant.cursorType == 0) ? new Vector3(1.2f, 1.2f, 1f) : new Vector3(1f, 1f));
		image.color = color4;
		uxAreaButton.transitions[0].normalColor.a = ((actionPlant.cursorType == 1) ? 0.07f : 0.5f);
		image = (Image)uxAreaButton.transitions[0].targetGraphic;
		color3 = ((actionPlant.cursorType == 1) ? new Color(0.17254902f, 0.87058824f, 1f, 1f) : new Color(0.66f, 0.66f, 0.66f, 1f));
		color4 = color3;
		((RectTransform)image.transform).localScale = ((actionPlant.cursorType == 1) ? new Vector3(1.2f, 1.2f, 1f) : new Vector3(1f, 1f));
		image.color = color4;
	}

	public void UpdateMainUIs()
	{
		veinFilterToggle.isOn = actionPlant.veinFilterStatus;
		vegeFilterToggle.isOn = actionPlant.vegeFilterStatus;
		veinRandomRotToggle.isOn = actionPlant.randomRotate;
		fastBuildBatchSizeSlider.value = FastBuildBatchSizeToIndex(actionPlant.fastBuildBatchSize);
		instantDismantleCheck.enabled = actionPlant.instantDismantle;
	}

	public void UpdateUXPanelHotKey()
	{
		// Control+1 picks the single cursor and Control+2 the area cursor; 1 wins when both go
		// down in the same frame.
		if (VFInput.control && Input.GetKeyDown(KeyCode.Alpha1))
		{
			actionPlant.cursorType = 0;
		}
		else if (VFInput.control && Input.GetKeyDown(KeyCode.Alpha2))
		{
			actionPlant.cursorType = 1;
		}
	}

	public void UpdateUXPanel()
	{
		uxSingleButton.transitions[0].normalColor.a = ((actionPlant.cursorType == 0) ? 0.07f : 0.5f);
		Image image = (Image)uxSingleButton.transitions[0].targetGraphic;
		Color color = ((actionPlant.cursorType == 0) ? new Color(0.17254902f, 0.87058824f, 1f, 1f) : new Color(0.66f, 0.66f, 0.66f, 1f));
		((RectTransform)image.transform).localScale = ((actionPlant.cursorType == 0) ? new Vector3(1.2f, 1.2f, 1f) : new Vector3(1f, 1f));
		image.color = color;
		uxAreaButton.transitions[0].normalColor.a = ((actionPlant.cursorType == 1) ? 0.07f : 0.5f);
		image = (Image)uxAreaButton.transitions[0].targetGraphic;
		color = ((actionPlant.cursorType == 1) ? new Color(0.17254902f, 0.87058824f, 1f, 1f) : new Color(0.66f, 0.66f, 0.66f, 1f));
		((RectTransform)image.transform).localScale = ((actionPlant.cursorType == 1) ? new Vector3(1.2f, 1.2f, 1f) : new Vector3(1f, 1f));
		image.color = color;
	}

	public void ResetGroupAlphas()
	{
		// The panel opens with the general group and tools out and the vegetation group in.
		mainAlpha = 0f;
		childAlpha = 1f;
		uxAlpha = 1f;
		localVegeAlpha = 1f;
		otherVegeAlpha = 0f;
		toolsAlpha = 0f;
	}

	public void SetCurrentCategory(int category)
	{
		currentCategory = category;
		// Categories 0 and 1 show the child group and 2 and 3 the UX group; other values leave
		// both as they were.
		switch (category)
		{
		case 0:
		case 1:
			childGroup.SetActive(value: true);
			uxGroup.SetActive(value: false);
			break;
		case 2:
		case 3:
			childGroup.SetActive(value: false);
			uxGroup.SetActive(value: true);
			break;
		}
		for (int i = 0; i < 8; i++)
		{
			childButtons[i].transitions[0].normalColor.a = 0.5f;
			childIcons[i].gameObject.SetActive(value: true);
			childButtons[i].button.interactable = true;
			switch (category)
			{
			case 0:
			{
				// Vein tips borrow a category tip text chosen by the vein's Type, so Type must be
				// a valid index into categoryTips.
				int index = (int)veinProtos[category, i].Type;
				childIcons[i].sprite = veinProtos[category, i].iconSprite;
				childIcons[i].color = veinProtos[category, i].GetIconColor();
				childButtons[i].tips.tipTitle = veinProtos[category, i].name;
				childButtons[i].tips.tipText = categoryTips[index].text;
				childButtons[i].tips.corner = 1;
				childButtons[i].tips.offset = new Vector2(15f, -15f);
				break;
			}
			case 1:
				childIcons[i].color = veinProtos[category, i].GetIconColor();
				childIcons[i].sprite = veinProtos[category, i].iconSprite;
				childButtons[i].tips.tipTitle = veinProtos[category, i].name;
				childButtons[i].tips.tipText = categoryTips[2].text;
				childButtons[i].tips.corner = 1;
				childButtons[i].tips.offset = new Vector2(15f, -15f);
				break;
			case 2:
				childIcons[i].color = new Color(1f, 1f, 1f, 1f);
				childIcons[i].sprite = SetBonusProto.icon;
				childButtons[i].tips.tipTitle = SetBonusProto.tipTitle;
				childButtons[i].tips.tipText = SetBonusProto.desc;
				childButtons[i].tips.corner = 1;
				childButtons[i].tips.offset = new Vector2(15f, -15f);
				break;
			case 3:
				// Category 3 icons are drawn at 0.32 alpha with empty tips.
				childIcons[i].color = new Color(1f, 1f, 1f, 0.32f);
				childIcons[i].sprite = UXAssemblerProto.icon;
				childButtons[i].tips.tipTitle = "";
				childButtons[i].tips.tipText = "";
				childButtons[i].tips.corner = 1;
				childButtons[i].tips.offset = new Vector2(15f, -15f);
				break;
			}
		}
	}

	public void SetVegeLayout()
	{
		if (!planetVegesDic.ContainsKey(lastTheme))
		{
			return;
		}
		VegeProto[] dataArray = LDB.veges.dataArray;
		int theme = player.planetData.theme;
		// Two buttons per row, 31 units each plus 4: five vegetables give 3 × 31 + 4 = 97.
		localVegeGroup.sizeDelta = new Vector2(30f, Mathf.CeilToInt((float)planetVegesDic[theme].Count / 2f) * 31 + 4);
		int num2 = 0;
		// Buttons whose vege id is not in the theme list are hidden; matching ones fill
		// localVegeButtons in dictionary order.
		foreach (KeyValuePair<int, UIButton> kvp in vegeButtonDic)
		{
			if (!planetVegesDic[theme].Contains(kvp.Key))
			{
				kvp.Value.gameObject.SetActive(value: false);
			}
			else
			{
				// Vege ids start at 4000 in dataArray, so id 4003 reads entry 3.
				VegeProto vegeProto = dataArray[kvp.Key - 4000];
				kvp.Value.gameObject.SetActive(value: true);
				kvp.Value.tips.tipTitle = vegeProto.name;
				kvp.Value.tips.tipText = "物品纹理形状".Translate();
				kvp.Value.tips.corner = 0;
				kvp.Value.tips.offset = new Vector2(0f, -23f);
				localVegeButtons[num2].transform.GetChild(0).GetChild(0).GetComponent<Image>()
					.sprite = vegeProto.iconSprite;
				localVegeButtons[num2].button.interactable = true;
				localVegeButtons[num2].data = kvp.Key;
				num2++;
			}
		}
	}

	public void OnCategoryButtonClick(int index)
	{
		actionPlant.mode = 0;
		SetCurrentCategory(index);
	}

	public void OnChildButtonClick(int data)
	{
		if (player.sailing)
		{
			return;
		}
		if (currentCategory == 0 || currentCategory == 1)
		{
			// Vein categories take data 0 to 7 as the child column; out-of-range data is ignored.
			if (data >= 0 && data < 8 && data < veinProtos.Length)
			{
				VeinProto veinType = veinProtos[currentCategory, data];
				actionPlant.activeGeoType = EGeoType.Vein;
				actionPlant.veinType = veinType;
			}
			return;
		}
		// Data 1990 is ignored.
		if (data == 1990)
		{
			return;
		}
		actionPlant.mode = 0;
		if (player.controller != null && player.controller.actionPlant != null)
		{
			actionPlant.cursorType = 0;
		}
		if (currentCategory == 2 && data == 2030)
		{
			// Distance from the planet centre over the planet radius: radius 200 and distance 205
			// give 1.025, which is allowed; 215 gives 1.075, which is out of range.
			double num = VectorLF3.Magnitude(GameMain.mainPlayer.uPosition) / (double)GameMain.localPlanet.realRadius;
			// This local hides the field of the same name, so the monitor cursor is set on the
			// main player's controller directly.
			PlayerAction_Plant actionPlant = GameMain.mainPlayer.controller.actionPlant;
			actionPlant.actionLevelLimit = ((!(num < 1.05)) ? ActionStatus.超出采用半径 : ActionStatus.允许);
			actionPlant.actionLevelLimitObj = 9999;
			actionPlant.nearestAreaObj = null;
			actionPlant.SetMonitorOutputCursor(data);
		}
		else
		{
			// The flag passed is true when data is 0 or less or there is no local planet.
			actionPlant.SetTempSelected(data, data <= 0 || GameMain.localPlanet == null);
		}
		GameMain.mainPlayer.controller.actionPlant.ResetVegeMask();
	}

	public void OnUXCursorButtonClick(int obj)
	{
		// Only a change of cursor type takes effect, and the chosen button's highlight is then
		// cleared.
		if (actionPlant.cursorType != obj)
		{
			actionPlant.cursorType = obj;
			if (obj == 0)
			{
				uxSingleButton.gameObject.GetComponent<UIButton>().highlighted = false;
			}
			else if (obj == 1)
			{
				uxAreaButton.gameObject.GetComponent<UIButton>().highlighted = false;
			}
		}
	}

	public void UpdateParametersUIDisplay()
	{
		veinFilterToggle.isOn = actionPlant.veinFilterStatus;
		vegeFilterToggle.isOn = actionPlant.vegeFilterStatus;
		veinRandomRotToggle.isOn = actionPlant.randomRotate;
		fastBuildBatchSizeSlider.value = FastBuildBatchSizeToIndex(actionPlant.fastBuildBatchSize);
		instantDismantleCheck.enabled = actionPlant.instantDismantle;
	}

	private static int FastBuildBatchSizeToIndex(int size)
	{
		// Inverse of OnFastBuildBatchSizeValueChange: sizes 0, 1, 5, 10, 50, 100 and 1000 map to
		// steps 0 to 6, and any other size maps to step 3, which is 10.
		switch (size)
		{
		case FAST_BUILD_BATCH_SIZE_0:
			return 0;
		case FAST_BUILD_BATCH_SIZE_1:
			return 1;
		case FAST_BUILD_BATCH_SIZE_2:
			return 2;
		case FAST_BUILD_BATCH_SIZE_3:
			return 3;
		case FAST_BUILD_BATCH_SIZE_4:
			return 4;
		case FAST_BUILD_BATCH_SIZE_5:
			return 5;
		case FAST_BUILD_BATCH_SIZE_6:
			return 6;
		default:
			return 3;
		}
	}

	public int OilRateToAmount(int rate)
	{
		// Rate is the mining speed in percent. A rate of 0 or less gives 1; up to 1000 the amount
		// is 100 raised to sqrt(rate / 1000), so 100 gives about 4.29, truncated to 4, and 1000
		// gives 100.
		if (rate <= 0)
		{
			return 1;
		}
		if (rate <= 1000)
		{
			return Mathf.Clamp((int)Math.Pow(100.0, Math.Pow(1.0 * (double)rate / 1000.0, 0.5)), 1, 1000000000);
		}
		// From 1001 to 2000 the amount runs linearly from 1e8 to 1e9, so 1500 gives 550,000,000;
		// above 2000 it rises by 899,900,000 per 1000, so 3000 gives 1,899,900,000.
		if (rate <= 2000)
		{
			return (int)((double)(rate - 1000.0f) / 1000.0 * 900000000.0 + 100000000.0);
		}
		return (int)((double)(rate - 2000.0f) / 1000.0 * 899900000.0 + 1000000000.0);
	}

	public void OnVeinAmountValueChange(float val)
	{
		// With x = (val - 1) / 1e9 the rate is 100 × x^(1 / (x + 0.5)²): val 1 gives 0, about 5e8
		// + 1 gives x = 0.5 and 50, and 1e9 + 1 gives 100. The stored scale is rate / 100.
		double num = 100.0 * Math.Pow((double)(val - (float)1.0) / 1e9, 1.0 / Math.Pow((double)(val - (float)1.0) / 1e9 + 0.5, 2.0));
		veinAmountText.text = ((int)(num + 1E-07)).ToString();
		DSPGame.globalOption.miningSpeedScale = (float)(num / 100.0);
	}

	public void OnInstantDismantleBtnClick(int obj)
	{
		actionPlant.instantDismantle = !actionPlant.instantDismantle;
		// Any exception from storing the option is swallowed, so the toggle still takes effect.
		try
		{
			ToggleOption.VisitOptionForToggle(ToggleOption.InstantDismantle, actionPlant.instantDismantle);
		}
		catch (Exception)
		{
		}
	}

	public void OnFastBuildBatchSizeValueChange(float val)
	{
		int num;
		// Slider steps 0 to 6 become batch sizes 0, 1, 5, 10, 50, 100 and 1000; any other step
		// defaults to 10.
		switch (Mathf.RoundToInt(val))
		{
		case 0:
			num = 0;
			break;
		case 1:
			num = 1;
			break;
		case 2:
			num = 5;
			break;
		case 3:
			num = 10;
			break;
		case 4:
			num = 50;
			break;
		case 5:
			num = 100;
			break;
		case 6:
			num = 1000;
			break;
		default:
			num = 10;
			break;
		}
		// Sizes 0 and 1 show a translated label and hide the tip; larger sizes show the count with
		// a suffix.
		if (num <= 1)
		{
			fastBuildBatchSizeText.text = "开启".Translate();
			fastBuildTip.gameObject.SetActive(value: false);
		}
		else
		{
			fastBuildBatchSizeText.text = num + "个";
			fastBuildTip.gameObject.SetActive(value: true);
		}
		actionPlant.fastBuildBatchSize = num;
	}
}
