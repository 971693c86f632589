/*
 * Collects galaxy search settings from input fields and plus/minus buttons: seed, star count,
 * resource multiplier, combat difficulty and show mode. It keeps them in the select fields,
 * clamped by show mode. A search opens the loading splash and calls UniverseGen.CreateGalaxy,
 * fired from the search button or when the cursor dwells near the search circle long enough. Each
 * search also clears the shown galaxy and advances to the next cluster. The tweener slides the
 * panel between x 514 and 0.
 */
using System;
using GALRIDOR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class UIMilkyWaySearchPanel : ManualBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public MilkyWayData milkyWayData;
	[SerializeField]
	public UIMilkyWay uiMilkyWay;
	[SerializeField]
	public InputField seedInput;
	[SerializeField]
	public InputField starCntInput;
	[SerializeField]
	public InputField resMultiInput;
	[SerializeField]
	public InputField combatDiffInput;
	[SerializeField]
	public GameObject resMultiInputText;
	[SerializeField]
	public GameObject resMultiInfiniteText;
	[SerializeField]
	public UIButton showModeBtn0;
	[SerializeField]
	public UIButton showModeBtn1;
	[SerializeField]
	public UIButton showModeBtn2;
	[SerializeField]
	public UIButton infiniteBtn;
	[SerializeField]
	public UIButton enableCombatModeBt;
	[SerializeField]
	public UIButton searchBtn;
	[SerializeField]
	public UIButton starCntMinusBtn;
	[SerializeField]
	public UIButton starCntPlusBtn;
	[SerializeField]
	public UIButton resMultiMinusBtn;
	[SerializeField]
	public UIButton resMultiPlusBtn;
	[SerializeField]
	public UIButton combatDiffMinusBtn;
	[SerializeField]
	public UIButton combatDiffPlusBtn;
	[SerializeField]
	public Text enableCombatModeText;
	[SerializeField]
	public Tweener tweener;
	[SerializeField]
	public RectTransform searchPanelRt;
	[SerializeField]
	public RectTransform searchCircleRt;
	[SerializeField]
	public Image searchCircle;

	/// <summary>
	/// Seconds of dwell after which _OnUpdate starts a search; that method compares against the
	/// literal 8.0.
	/// </summary>
	public const float DWELL_TIME = 8;

	/// <summary>
	/// Time the cursor has stayed near the search circle. It counts at twice real time unless the
	/// search button is held over.
	/// </summary>
	public float currDwellTime;

	public int selectSeed;

	public int selectStarCnt;

	public int selectResMulti;

	public int selectMode;

	public int selectCombatDiff;

	public float oriSearchPanelPosX;

	/// <summary>
	/// Multiplier restored when infinite resources are turned off by the infinite button, and saved
	/// when they are turned on.
	/// </summary>
	public int resMultiBeforeClick = 25000;

	public bool poppingUp;

	public int clusterIndex;

	public VectorLF3 virtualClusterPos;

	public bool isPointerEnter;

	public Color buttonTextNormalColor = Color.white;

	public Color buttonTextHighlightColor = Color.white;

	// The combat settings the search makes galaxies with.
	public CombatSettings combatSettings = new CombatSettings();

	public Vector3 localMousePos => Input.mousePosition;

	public Color HSVColor(float h, float s, float v)
	{
		return Color.HSVToRGB(h, s, v);
	}

	/// <summary>
	/// True over the panel, or while the left button is held with more than one touch.
	/// </summary>
	public bool mouseInGUI => this.isPointerEnter || (Input.GetMouseButton(0) && 1 < Input.touchCount);

	public override void _OnCreate()
	{
		oriSearchPanelPosX = searchPanelRt.anchoredPosition.x;
		seedInput.onSubmit.AddListener(OnSeedInputSubmit);
		starCntInput.onSubmit.AddListener(OnStarCntInputSubmit);
		resMultiInput.onSubmit.AddListener(OnResMultiInputSubmit);
		combatDiffInput.onSubmit.AddListener(OnCombatDiffInputSubmit);
		seedInput.onValueChanged.AddListener(OnSeedInputValueChange);
		starCntInput.onValueChanged.AddListener(OnStarCntInputValueChange);
		resMultiInput.onValueChanged.AddListener(OnResMultiInputValueChange);
		combatDiffInput.onValueChanged.AddListener(OnCombatDiffInputValueChange);
		// onEndEdit uses the same handlers as onSubmit, so a field is also parsed when it loses
		// focus.
		seedInput.onEndEdit.AddListener(OnSeedInputSubmit);
		starCntInput.onEndEdit.AddListener(OnStarCntInputSubmit);
		resMultiInput.onEndEdit.AddListener(OnResMultiInputSubmit);
		combatDiffInput.onEndEdit.AddListener(OnCombatDiffInputSubmit);
		
		// The click handlers receive these values: show mode 0 to 2, and -1 or +1 as the step for
		// the minus and plus buttons.
		showModeBtn0.data = 0;
		showModeBtn1.data = 1;
		showModeBtn2.data = 2;
		infiniteBtn.data = -1;
		enableCombatModeBt.data = 0;
		searchBtn.data = -1;
		starCntMinusBtn.data = -1;
		starCntPlusBtn.data = 1;
		resMultiMinusBtn.data = -1;
		resMultiPlusBtn.data = 1;
		combatDiffMinusBtn.data = -1;
		combatDiffPlusBtn.data = 1;
		// Each show mode button gets two hover listeners, one passing its mode and one reporting a
		// hover over the search panel.
		showModeBtn0.onHover.AddListener(delegate(int data, UnityEngine.EventSystems.PointerEventData eventData)
		{
			uiMilkyWay.OnMouseOver(data);
		});
		showModeBtn1.onHover.AddListener(delegate(int data, UnityEngine.EventSystems.PointerEventData eventData)
		{
			uiMilkyWay.OnMouseOver(data);
		});
		showModeBtn2.onHover.AddListener(delegate(int data, UnityEngine.EventSystems.PointerEventData eventData)
		{
			uiMilkyWay.OnMouseOver(data);
		});
		showModeBtn0.onHover.AddListener(delegate(int data, UnityEngine.EventSystems.PointerEventData eventData)
		{
			uiMilkyWay.OnMouseOverSearchPanelButton();
		});
		showModeBtn1.onHover.AddListener(delegate(int data, UnityEngine.EventSystems.PointerEventData eventData)
		{
			uiMilkyWay.OnMouseOverSearchPanelButton();
		});
		showModeBtn2.onHover.AddListener(delegate(int data, UnityEngine.EventSystems.PointerEventData eventData)
		{
			uiMilkyWay.OnMouseOverSearchPanelButton();
		});
		infiniteBtn.onHover.AddListener(delegate(int data, PointerEventData eventData)
		{
			uiMilkyWay.infiniteResHint.SetActive(true);
			uiMilkyWay.OnMouseOverSearchPanelButton();
		});
		enableCombatModeBt.onHover.AddListener(delegate(int data, PointerEventData eventData)
		{
			uiMilkyWay.combatDiffHint.SetActive(true);
			uiMilkyWay.OnMouseOverSearchPanelButton();
		});
		showModeBtn0.onClick.AddListener(OnShowModeButtonClick);
		showModeBtn1.onClick.AddListener(OnShowModeButtonClick);
		showModeBtn2.onClick.AddListener(OnShowModeButtonClick);
		infiniteBtn.onClick.AddListener(OnInfiniteButtonClick);
		enableCombatModeBt.onClick.AddListener(OnEnableCombatModeButtonClick);
		searchBtn.onClick.AddListener(OnSearchButtonClick);
		starCntMinusBtn.onClick.AddListener(OnStarCntMinusOrPlusClick);
		starCntPlusBtn.onClick.AddListener(OnStarCntMinusOrPlusClick);
		resMultiMinusBtn.onClick.AddListener(OnResMultiMinusOrPlusClick);
		resMultiPlusBtn.onClick.AddListener(OnResMultiMinusOrPlusClick);
		combatDiffMinusBtn.onClick.AddListener(OnCombatDiffMinusOrPlusClick);
		combatDiffPlusBtn.onClick.AddListener(OnCombatDiffMinusOrPlusClick);
	}

	public override void _OnDestroy()
	{
		seedInput.onSubmit.RemoveListener(OnSeedInputSubmit);
		starCntInput.onSubmit.RemoveListener(OnStarCntInputSubmit);
		resMultiInput.onSubmit.RemoveListener(OnResMultiInputSubmit);
		combatDiffInput.onSubmit.RemoveListener(OnCombatDiffInputSubmit);
		seedInput.onValueChanged.RemoveListener(OnSeedInputValueChange);
		starCntInput.onValueChanged.RemoveListener(OnStarCntInputValueChange);
		resMultiInput.onValueChanged.RemoveListener(OnResMultiInputValueChange);
		combatDiffInput.onValueChanged.RemoveListener(OnCombatDiffInputValueChange);
		seedInput.onEndEdit.RemoveListener(OnSeedInputSubmit);
		starCntInput.onEndEdit.RemoveListener(OnStarCntInputSubmit);
		resMultiInput.onEndEdit.RemoveListener(OnResMultiInputSubmit);
		combatDiffInput.onEndEdit.RemoveListener(OnCombatDiffInputSubmit);
		// The hover listeners are anonymous delegates with no kept reference, so they can only be
		// removed all at once.
		showModeBtn0.onHover.RemoveAllListeners();
		showModeBtn1.onHover.RemoveAllListeners();
		showModeBtn2.onHover.RemoveAllListeners();
		infiniteBtn.onHover.RemoveAllListeners();
		enableCombatModeBt.onHover.RemoveAllListeners();
		showModeBtn0.onClick.RemoveListener(OnShowModeButtonClick);
		showModeBtn1.onClick.RemoveListener(OnShowModeButtonClick);
		showModeBtn2.onClick.RemoveListener(OnShowModeButtonClick);
		infiniteBtn.onClick.RemoveListener(OnInfiniteButtonClick);
		enableCombatModeBt.onClick.RemoveListener(OnEnableCombatModeButtonClick);
		searchBtn.onClick.RemoveListener(OnSearchButtonClick);
		starCntMinusBtn.onClick.RemoveListener(OnStarCntMinusOrPlusClick);
		starCntPlusBtn.onClick.RemoveListener(OnStarCntMinusOrPlusClick);
		resMultiMinusBtn.onClick.RemoveListener(OnResMultiMinusOrPlusClick);
		resMultiPlusBtn.onClick.RemoveListener(OnResMultiMinusOrPlusClick);
		combatDiffMinusBtn.onClick.RemoveListener(OnCombatDiffMinusOrPlusClick);
		combatDiffPlusBtn.onClick.RemoveListener(OnCombatDiffMinusOrPlusClick);
	}

	public override bool _OnInit()
	{
		// The end of any slide, in or out, clears the shared popping flag.
		tweener.onComplete.AddListener(delegate
		{
            UIMilkyWaySwitch.s_IsPopping = false;
		});
		return true;
	}
	
	public override void _OnFree()
	{
	}

	public override void _OnOpen()
	{
		// Taking the ticks modulo int.MaxValue keeps the entropy within int range.
		selectSeed = GameDesc.GetSeedByRandomEntropy(DateTime.Now.Ticks % int.MaxValue);
		selectStarCnt = 64;
		enableCombatModeText.text = "关闭超硬核".Translate();
		enableCombatModeText.color = buttonTextNormalColor;
		selectCombatDiff = combatSettings.maxDifficulty;
		combatDiffInput.text = selectCombatDiff.ToString();
		// Takes the numeric value of the first character of the 1x multiplier text, for example 1
		// for text starting with "1".
		resMultiInput.text = ((1f).ToStringResMult()[0] - '0').ToString();
		seedInput.text = selectSeed.ToString();
		starCntInput.text = selectStarCnt.ToString();
		selectResMulti = 1;
		// Calling the toggle while infinite is on turns it off and restores selectResMulti from
		// resMultiBeforeClick, replacing the 1 set above.
		if (uiMilkyWay.infiniteResource)
		{
			OnInfiniteButtonClick(0);
		}
		// The resting x is recorded before the panel is parked at 514, and PopUp and PopBack time
		// their slides from it.
		oriSearchPanelPosX = searchPanelRt.anchoredPosition.x;
		searchPanelRt.anchoredPosition = new Vector2(514f, searchPanelRt.anchoredPosition.y);
		searchCircleRt.anchoredPosition = new Vector2(251f, -138f);
		currDwellTime = 0f;
		RefreshInputText();
	}

	public override void _OnClose()
	{
		searchPanelRt.anchoredPosition = new Vector2(oriSearchPanelPosX, searchPanelRt.anchoredPosition.y);
	}

	public void ResetSearch()
	{
		clusterIndex = milkyWayData.NextClusterIndex(clusterIndex);
		// The step fraction is the new cluster index divided by 2550.
		virtualClusterPos = milkyWayData.GetNextVirtualClusterPos(virtualClusterPos, (double)clusterIndex / 2550.0);
		currDwellTime = 0f;
	}

	public override void _OnUpdate()
	{
		// Near means the mouse is within 100 pixels of the circle, a squared distance under 10000,
		// and not over the panel or in a multi-touch drag.
		bool flag = (this.searchCircleRt.gameObject.transform.position - localMousePos).sqrMagnitude < 10000.0 && !this.mouseInGUI;
		// Leaving the circle resets the dwell unless it has already passed 8 seconds.
		if (!flag && (this.currDwellTime < 8.0))
		{
			this.currDwellTime = 0;
		}
		if (this.currDwellTime > 8.0)
		{
			this.OnSearchButtonClick(0);
			return;
		}
		if(searchBtn.isOverDown)
		{
			// The circle darkens as dwell grows; at 4 seconds its brightness is 1 - 0.2 * 2 = 0.6.
			searchCircle.color = HSVColor(0, 0, 1 - 0.2f * (currDwellTime / 2));
		}
        // For example, near the circle and off the button, dwell gains 2 per real second, so the
        // search fires after a little over 4 seconds.
        this.currDwellTime = this.currDwellTime + (searchBtn.isOverDown ? Time.deltaTime : Time.deltaTime * 2.0f);
        this.UpdateSearchCirclePosition();
        tweener.Update();
	}

	public void OnShowModeButtonClick(int _data)
	{
		// Data outside 0..2 is clamped to mode 0 or mode 2.
		selectMode = Mathf.Clamp(_data, 0, 2);
		uiMilkyWay.showMode = selectMode;
	}

	public void OnSearchButtonClick(int _data)
	{
        UISoundTemplate.template.PlayerByPriority(1);
		selectMode = Mathf.Clamp(selectMode, 0, 2);
		currDwellTime = 0f;
        // Submitting every field first commits text that was typed but not yet submitted.
        OnSeedInputSubmit(seedInput.text);
		OnStarCntInputSubmit(starCntInput.text);
		OnResMultiInputSubmit(resMultiInput.text);
		OnCombatDiffInputSubmit(combatDiffInput.text);
		RefreshInputText();
		// Generation is skipped while the left mouse button is held, but the clearing and reset
		// below still run.
		if (!Input.GetMouseButton(0))
		{
			if (uiMilkyWay.reformData == null)
			{
			    uiMilkyWay.ApplyReform();
			}
			int reformSeed = selectSeed;
			int starCount = selectStarCnt;
			// Passes the multiplier less one while keeping the infinite value 0 at 0; for example,
			// 3 passes 2 and 0 passes 0.
			int num = (selectResMulti == 0) ? 0 : (selectResMulti - 1);
			UIMilkyWayLoadingSplash.instance._Open();
			UIStarmap._OnSearch();

			UniverseGen.CreateGalaxy(reformSeed, VectorLF3.zero, starCount, num, selectCombatDiff, uiMilkyWay.ifApplyRandomEntropy);
		}
		milkyWayData.ClearShowGalaxyForSctuct();
		ResetSearch();
	}

	public void OnInfiniteButtonClick(int _data)
	{
		uiMilkyWay.infiniteResource = !uiMilkyWay.infiniteResource;
		resMultiInfiniteText.SetActive(uiMilkyWay.infiniteResource);
		// The multiplier text shows only in show mode 2 and only while resources are finite.
		if (uiMilkyWay.showMode == 2)
		{
			resMultiInputText.SetActive(!uiMilkyWay.infiniteResource);
		}
		else
		{
			resMultiInputText.SetActive(false);
		}
		if (uiMilkyWay.infiniteResource)
		{
			resMultiBeforeClick = selectResMulti;
			selectResMulti = 0;
			resMultiInput.text = "∞";
		}
		else
		{
			selectResMulti = resMultiBeforeClick;
			resMultiInput.text = selectResMulti.ToString();
		}
		milkyWayData.ClearShowGalaxyForSctuct();
		ResetSearch();
	}

	public void OnEnableCombatModeButtonClick(int _data)
	{
		combatSettings.enabled = !combatSettings.enabled;
		enableCombatModeText.text = (combatSettings.enabled ? "开启超硬核" : "关闭超硬核").Translate();
		enableCombatModeText.color = (combatSettings.enabled ? buttonTextHighlightColor : buttonTextNormalColor);
	}

	public void OnSeedInputSubmit(string value)
	{
		if (int.TryParse(value, out int seed))
		{
			selectSeed = seed;
			seedInput.text = selectSeed.ToString();
		}
	}

	public void OnSeedInputValueChange(string value)
	{
		if (!int.TryParse(value, out selectSeed) && value != "")
		{
			seedInput.text = "114514";
			selectSeed = 114514;
		}
	}
	
	public void OnSeedInputSelect()
	{
		if (UIMilkyWayLoadingSplash.instance)
		{
			UIMilkyWayLoadingSplash.instance._Close();
		}
		seedInput.text = "";
	}

	public void OnStarCntInputSubmit(string value)
	{
		if (int.TryParse(value, out int starCnt))
		{
			selectStarCnt = starCnt;
			starCntInput.text = selectStarCnt.ToString();
		}
	}

	public void OnStarCntInputValueChange(string value)
	{
		if (int.TryParse(value, out selectStarCnt))
		{
			// Rounds to an even count using Mathf.RoundToInt's round-half-to-even, so 65 becomes
			// 64 and 67 becomes 68. Unparseable text sets selectStarCnt to 0 and leaves the field
			// as typed.
			selectStarCnt = Mathf.RoundToInt((float)selectStarCnt * 0.5f) * 2;
			starCntInput.text = selectStarCnt.ToString();
		}
	}

	public void OnResMultiInputSubmit(string value)
	{
		if (!uiMilkyWay.infiniteResource)
		{
			// Unparseable text reads as 0 and clamps to 1, and "12" clamps to 7; input is ignored
			// while resources are infinite.
			int.TryParse(value, out selectResMulti);
			selectResMulti = Mathf.Clamp(selectResMulti, 1, 7);
			resMultiInput.text = selectResMulti.ToString();
		}
	}

	public void OnResMultiInputValueChange(string value)
	{
	}

	public void OnCombatDiffInputSubmit(string value)
	{
		OnCombatDiffInputValueChange(value);
	}

	public void OnCombatDiffInputValueChange(string value)
	{
		int.TryParse(value, out selectCombatDiff);
		// Mode 0 forces the maximum difficulty, mode 1 clamps to 0..maxDifficulty and mode 2 to
		// 0..1000. Any other mode keeps the parsed value.
		switch(selectMode)
		{
			case 0:
				selectCombatDiff = combatSettings.maxDifficulty;
				break;
			case 1:
				selectCombatDiff = Mathf.Clamp(selectCombatDiff, 0, combatSettings.maxDifficulty);
				break;
			case 2:
				selectCombatDiff = Mathf.Clamp(selectCombatDiff, 0, 1000);
				break;
			default:
				break;
		}
		combatDiffInput.text = selectCombatDiff.ToString();
	}


	public void OnResMultiInputSelect()
	{
	}

	public void OnStarCntMinusOrPlusClick(int _data)
	{
		// Steps by 2 and holds the count within 64..120; 64 minus one step gives 62, which clamps
		// back to 64.
		selectStarCnt += 2 * _data;
		selectStarCnt = Mathf.Clamp(selectStarCnt, 64, 120);
		if (selectStarCnt <= 0)
		{
			selectStarCnt = 50;
		}
		starCntInput.text = selectStarCnt.ToString();
	}

	public void OnCombatDiffMinusOrPlusClick(int _data)
	{
		// Steps by one, then applies the same per-mode rules as typed input.
		selectCombatDiff += _data;
		switch(selectMode)
		{
			case 0:
				selectCombatDiff = combatSettings.maxDifficulty;
				break;
			case 1:
				selectCombatDiff = Mathf.Clamp(selectCombatDiff, 0, combatSettings.maxDifficulty);
				break;
			case 2:
				selectCombatDiff = Mathf.Clamp(selectCombatDiff, 0, 1000);
				break;
			default:
				break;
		}
		combatDiffInput.text = selectCombatDiff.ToString();
	}

	public void OnResMultiMinusOrPlusClick(int _data)
	{
		selectResMulti += _data;
		// Steps by one within 0..20000, and reaching 0 turns infinite resources on. Unlike the
		// infinite button, this path does not save resMultiBeforeClick.
		selectResMulti = Mathf.Clamp(selectResMulti, 0, 20000);
		uiMilkyWay.infiniteResource = selectResMulti == 0;
		uiMilkyWay.RefreshInfiniteResUI(uiMilkyWay.infiniteResource);
		resMultiInput.text = selectResMulti.ToStringResMult();
	}

	public void RefreshInputText()
	{
		showModeBtn0.highlighted = (selectMode == 0);
		showModeBtn1.highlighted = (selectMode == 1);
		showModeBtn2.highlighted = (selectMode == 2);
		// Mode 0 locks every input and the search button, and the multiplier minus button is also
		// locked while resources are infinite.
		starCntInput.interactable = (selectMode != 0);
		starCntMinusBtn.button.interactable = (selectMode != 0);
		starCntPlusBtn.button.interactable = (selectMode != 0);
		resMultiInput.interactable = (selectMode != 0);
		resMultiMinusBtn.button.interactable = (selectMode != 0 && !uiMilkyWay.infiniteResource);
		resMultiPlusBtn.button.interactable = (selectMode != 0);
		infiniteBtn.button.interactable = (selectMode != 0);
		searchBtn.button.interactable = (selectMode != 0);
		combatDiffInput.interactable = (selectMode != 0);
		combatDiffMinusBtn.button.interactable = (selectMode != 0);
		combatDiffPlusBtn.button.interactable = (selectMode != 0);
	}

	public void PopUp()
	{
		// Plays only while poppingUp is false, and sets it.
		if(!poppingUp)
		{
			poppingUp = true;
			tweener.to = new Vector2(0.0f, searchPanelRt.anchoredPosition.y);
			tweener.from = searchPanelRt.anchoredPosition;
			// Duration grows with the 0.4 power of the slide distance; a 260-pixel gap gives 0.16
			// s and a 520-pixel gap about 0.21 s.
			tweener.duration = 0.16f * Mathf.Pow(Mathf.Abs(514f - oriSearchPanelPosX) / 260.0f, 0.4f);
			tweener.PlayTween();
		}
	}

	public void PopBack()
	{
		// The same slide back to 514, without the poppingUp guard.
		tweener.to = new Vector2(514f, searchPanelRt.anchoredPosition.y);
		tweener.from = searchPanelRt.anchoredPosition;
		tweener.duration = 0.16f * Mathf.Pow(Mathf.Abs(514f - oriSearchPanelPosX) / 260.0f, 0.4f);
        tweener.PlayTween();
	}

	public void SetSelectValueFormGameDesc(GameDesc gameDesc)
	{
		// uiMilkyWay.reformData must be set, since the multiplier below is derived from its reform
		// seed.
		selectSeed = gameDesc.galaxySeed;
		// Shows the seed zero-padded to 30 digits.
		seedInput.text = selectSeed.ToString("000000000000000000000000000000");
		starCntInput.text = gameDesc.starCount.ToString();
		// Mode 0 locks the inputs, so a loaded description switches to mode 1.
		if (uiMilkyWay.showMode == 0)
		{
			OnShowModeButtonClick(1);
		}
		selectResMulti = ((int)Mathf.Floor((float)(selectSeed - uiMilkyWay.reformData.GalaxyPosRandomReformSeed) + 0.5f * 6.67428E-11f / 2E-23f) * 8 + 1);
		// The derived multiplier is clamped to 1..7 and kept only in show mode 2. Other modes
		// reset it to 1 and take the description's star count.
		if (selectResMulti < 1)
		{
			selectResMulti = 1;
		}
		if (selectResMulti > 7)
		{
			selectResMulti = 7;
		}
		if (selectMode != 2)
		{
			starCntInput.text = gameDesc.starCount.ToString();
			resMultiInput.text = ((1f).ToStringResMult()[0] - '0').ToString();
			selectStarCnt = gameDesc.starCount;
			selectResMulti = 1;
			return;
		}
		switch (gameDesc.resourceMultiplier)
		{
			default:
				resMultiInput.text = selectResMulti.ToString();
				starCntInput.text = gameDesc.starCount.ToString();
				selectStarCnt = gameDesc.starCount;
				break;
			// A zero resource multiplier turns the infinite toggle on if needed, and the field
			// shows the infinity sign.
			case 0f:
				if (selectMode != 0 && !uiMilkyWay.infiniteResource)
				{
					OnInfiniteButtonClick(0);
				}
				starCntInput.text = gameDesc.starCount.ToString();
				resMultiInput.text = "∞";
				break;
		}
	}

	public void UpdateSearchCirclePosition()
	{
		// Tilts the circle toward the mouse. The horizontal offset from the search button is
		// clamped to ±20 pixels and mapped to ±45 degrees, so 10 pixels right gives 22.5 degrees.
		float angle = Mathf.Clamp(-(searchBtn.gameObject.transform.position.x - localMousePos.x), -20f, 20f) / 20f * 45f;
		this.searchCircleRt.eulerAngles = new Vector3(0.0f, 0.0f, angle);
	}

	/// <summary>
	/// Puts the seed in the high 32 bits and the decoration below it.
	/// </summary>
	public long seedKey => (long)selectSeed << 32 | (long)uiMilkyWay.decoration;

	public void OnPointerEnter(PointerEventData eventData)
	{
		isPointerEnter = true;
		// isPointerEnter feeds mouseInGUI, which holds the dwell timer at zero while the pointer
		// is over the panel.
		seedInput.placeholder.color = new Color(0f, 0.298f, 0.47f, 1f);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		isPointerEnter = false;
		seedInput.placeholder.color = new Color(0.25882f, 0.8627f, 1.0f, 1.0f);
	}
}
