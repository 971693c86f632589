/*
 * Drives the shell-layer panel: layer buttons, adding and removing layers, node and frame display
 * toggles, far-side and rocket toggles, and layer blueprint copy and paste. _OnInit wires the
 * button handlers once. _OnRegEvent and _OnUnregEvent attach and detach editor events in matching
 * pairs, so a change of layer index relabels the buttons and refreshes the toggle sprites. Each
 * _OnUpdate pushes the stored height and Y positions into the rect transforms and switches the add
 * and remove tips between two modes, depending on whether the editor is active and a solar sail is
 * selected. Copy stores layer indices on the blueprint panel; paste applies the blueprint to the
 * current sphere and clears the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI;
using Unity.Profiling;

public class UIDELayerPanel : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public UIDEControlPanel controlPanel;
	[SerializeField] public UIDEHierarchy hierarchy;
	[SerializeField] public UIDEInspector inspector;

	[SerializeField] public RectTransform selfRect;
	[SerializeField] public RectTransform displayGroupRectTrans;
	[SerializeField] public CanvasGroup display1CanvasGroup;
	[SerializeField] public RectTransform displayToggleRectTrans1;
	[SerializeField] public RectTransform displayToggleRectTrans2;
	[SerializeField] public RectTransform displayToggleRectTrans3;
	[SerializeField] public RectTransform displayToggleRectTrans4;
	[SerializeField] public UIButton displayToggleE1;
	[SerializeField] public UIButton displayToggleG1;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgE1;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgG1;
	[SerializeField] public UIButton displayToggleE2;
	[SerializeField] public UIButton displayToggleG2;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgE2;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgG2;
	[SerializeField] public UIButton hideFarSideToggle;
	[SerializeField] public UnityEngine.UI.Image hideFarSideToggleImg;
	[SerializeField] public UIButton hideRocketToggle;
	[SerializeField] public UnityEngine.UI.Image hideRocketToggleImg;
	[SerializeField] public Sprite check_off_sprite;
	[SerializeField] public Sprite check_on_sprite;
	[SerializeField] public Sprite check_mix_sprite;

	[SerializeField] public UIButton layerAddButton;
	[SerializeField] public UIButton layerRmvButton;
	[SerializeField] public UnityEngine.UI.Text layerRmvText;
	[SerializeField] public UIButton[] layerButtons;
	[SerializeField] public UnityEngine.UI.Image[] layerButtonsImg;

	[SerializeField] public RectTransform bpGroupRectTrans;
	[SerializeField] public CanvasGroup bp1CanvasGroup;
	[SerializeField] public RectTransform bpRectTrans1;
	[SerializeField] public RectTransform bpRectTrans2;
	[SerializeField] public UIButton bpCopyButton1;
	[SerializeField] public UIButton bpPasteButton1;
	[SerializeField] public UIButton bpCopyButton2;
	[SerializeField] public UIButton bpPasteButton2;
	[SerializeField] public Sprite buttonDefaultSprite;
	[SerializeField] public Sprite buttonHollowSprite;

	/// <summary>
	/// Game time (gameTick × TickMul) of the last open or close of the display group, written by
	/// the displayGroupHeight setter.
	/// </summary>
	public float display_opened_time;
	/// <summary>
	/// Game time of the last crossing of bp1PosY by the blueprint group, written by the bpGroupPosY
	/// setter.
	/// </summary>
	public float bp_opened_time;

	/// <summary>
	/// Backing fields; writes should go through the properties so the time stamps stay current.
	/// </summary>
	public float _displayGroupHeight;
	public float _display1PosY;
	public float _display2PosY;
	public float _display3PosY;
	public float _display4PosY;
	public float _bpGroupPosY;
	public float _bp1PosY;
	public float _bp2PosY;

	/// <summary>
	/// 1 means shown and 0 means hidden, which is the inverse of the current layer's hideDysonNodes
	/// and hideDysonFrames flags.
	/// </summary>
	public float displayStateE1;
	public float displayStateG1;

	/// <summary>
	/// True when the selection returns no solar sail; _OnUpdate and UpdateRects use its negation.
	/// </summary>
	public bool layerFull => editor.selection.GetSolarSail() is null;

	/// <summary>
	/// A positive height means expanded; UpdateRects uses 157 for open and -50 for closed.
	/// </summary>
	public bool displayGroupExpand => displayGroupHeight > 0f;
	public bool blueprintGroupExpand => bpGroupPosY >= bp1PosY;

	public float displayGroupHeight
	{
		get => _displayGroupHeight;
		set
		{
			// A stamp is written only when the sign crosses between positive and negative. 157 to
			// -50 stamps; 157 to 100 does not, and neither does 0 to 157, because 0 is neither
			// above nor below zero.
			if (_displayGroupHeight > 0f && value < 0f) display_opened_time = editor.uiGame.gameTick * PCTool.TickMul;
			if (_displayGroupHeight < 0f && value > 0f) display_opened_time = editor.uiGame.gameTick * PCTool.TickMul;
			_displayGroupHeight = value;
		}
	}
	public float display1PosY
	{
		get => _display1PosY;
		set => _display1PosY = value;
	}
	public float display2PosY
	{
		get => _display2PosY;
		set => _display2PosY = value;
	}
	public float display3PosY
	{
		get => _display3PosY;
		set => _display3PosY = value;
	}
	public float display4PosY
	{
		get => _display4PosY;
		set => _display4PosY = value;
	}
	public float bpGroupPosY
	{
		get => _bpGroupPosY;
		set
		{
			// A stamp is written only when the value crosses bp1PosY in either direction. It
			// compares against the current bp1PosY, so the order in which the two are set matters.
			if (value > bp1PosY && _bpGroupPosY <= bp1PosY) bp_opened_time = editor.uiGame.gameTick * PCTool.TickMul;
			if (value <= bp1PosY && _bpGroupPosY > bp1PosY) bp_opened_time = editor.uiGame.gameTick * PCTool.TickMul;
			_bpGroupPosY = value;
		}
	}
	public float bp1PosY
	{
		get => _bp1PosY;
		set => _bp1PosY = value;
	}
	public float bp2PosY
	{
		get => _bp2PosY;
		set => _bp2PosY = value;
	}

	public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
	{
		// Both groups start out non-interactable; _OnUpdate enables the display group once its
		// height exceeds 30.
		display1CanvasGroup.interactable = false;
		bp1CanvasGroup.interactable = false;

		layerAddButton.onClick += OnLayerAddClick;
		// UnityEvent listeners run in the order they were added, so RemoveLayer runs before the
		// Alt-key check below.
		layerRmvButton.button.onClick.AddListener(RemoveLayer);
		layerRmvButton.button.onClick.AddListener(delegate
		{
			// With Alt held and no orbits on the current layer, a confirmation box opens; its
			// second callback runs ClearAndRemoveLayer and its first does nothing.
			if ((Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) && editor.layers[editor.layerIndex]?.orbitCount == 0)
			{
				UIMessageBox.Show("核壳初始化确认".Translate(),
					"即将删除该壳层且无法恢复".Translate(),
					"否".Translate(),
					"是".Translate(),
					2, delegate () { }, delegate () { ClearAndRemoveLayer(); }
				);
			}
		});

		// Binds left and right click on the first eleven layer buttons, the same count
		// UpdateIndexButtons fills.
		for (int i = 0; i < 11; i++)
		{
			layerButtons[i].onClick += this.OnShellLayerButtonLeftClick;
			layerButtons[i].onRightClick += this.OnShellLayerButtonRightClick;
		}

		displayToggleE1.onClick += this.OnDisplayEButtonClick1;
		displayToggleG1.onClick += this.OnDisplayGButtonClick1;
		displayToggleE2.onClick += this.OnDisplayEButtonClick2;
		displayToggleG2.onClick += this.OnDisplayGButtonClick2;

		hideFarSideToggle.onClick += this.OnHideFarSideButtonClick;
		hideRocketToggle.onClick += this.OnHideRocketButtonClick;

		bpCopyButton1.onClick += OnCopyClick1;
		bpPasteButton1.onClick += OnPasteClick1;
		bpCopyButton2.onClick += OnCopyClick2;
		bpPasteButton2.onClick += OnPasteClick2;

		return true;
	}

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
        // The start of a review hides both groups; the end restores their positions and shows them
        // again.
        editor.onReviewAllBegin += ResetRects;
        editor.onReviewAllEnd += UpdateRects;
		editor.onSelectionChanged += OnSelectionChange;
        // On a layer index change, both labels and toggle sprites refresh; _OnUnregEvent removes
        // the same pairs.
        editor.onLayerIndexChanged += UpdateIndexButtons;
		editor.onLayerIndexChanged += UpdateDisplayToggleSprite;
		editor.onSingleBlueprintSuccess += OnBlueprintSuccessful;
	}

    public override void _OnUnregEvent()
    {
        editor.onReviewAllBegin -= ResetRects;
        editor.onReviewAllEnd -= UpdateRects;
        editor.onSelectionChanged -= OnSelectionChange;
        editor.onLayerIndexChanged -= UpdateIndexButtons;
		editor.onLayerIndexChanged -= UpdateDisplayToggleSprite;
		editor.onSingleBlueprintSuccess -= OnBlueprintSuccessful;
	}

    public override void _OnOpen()
    {
        UpdateIndexButtons();
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
	{
        // True only when the editor is active and a solar sail is selected.
        bool flag = editor.active && !layerFull;
        float num = displayGroupHeight;
        displayGroupRectTrans.sizeDelta = new Vector2(displayGroupRectTrans.sizeDelta.x, num);
        // Controls become clickable only when the group is taller than 30 units, so the collapsed
        // height of -50 keeps them disabled.
        display1CanvasGroup.interactable = (num > 30f);
        displayToggleRectTrans1.anchoredPosition = new Vector2(displayToggleRectTrans1.anchoredPosition.x, display1PosY);
        displayToggleRectTrans2.anchoredPosition = new Vector2(displayToggleRectTrans2.anchoredPosition.x, display2PosY);
        displayToggleRectTrans3.anchoredPosition = new Vector2(displayToggleRectTrans3.anchoredPosition.x, display3PosY);
        displayToggleRectTrans4.anchoredPosition = new Vector2(displayToggleRectTrans4.anchoredPosition.x, display4PosY);
		UIDynamicPivotTip addButtonTipVanilla = layerAddButton.GetComponent<UIDynamicPivotTip>();
		// Active mode: the add tip is shown, the remove button is always visible with "-", and the
		// tip rect sits at a fixed (40, 0) with a size of 32×32.
		if (flag)
		{
			addButtonTipVanilla.SetHide(false);
			layerRmvButton.gameObject.SetActive(value: true);
			layerAddButton.tips.tipText = "添加新层提示".Translate();
			layerRmvButton.tips.tipText = "删除当前层提示".Translate();
			layerRmvText.text = "-";

			UIDynamicPivotTip layerTip = layerAddButton.GetComponent<UIDynamicPivotTip>();
			RectTransform layerAddRect = layerTip.anchorCtl.rectTrans;
			layerAddRect.anchoredPosition = new Vector2(40f, 0f);
			layerAddRect.sizeDelta = new Vector2(32f, 32f);
		}
		else
		{
			// Other mode: the tip is hidden, the remove button is visible only when the current
			// layer has no orbits, its label is "*", and the rect is placed with the blueprint
			// helpers for CenterRight.
			addButtonTipVanilla.SetHide(true);
			layerRmvButton.gameObject.SetActive(editor.layers[editor.layerIndex].orbitCount == 0);
			layerAddButton.tips.tipText = "新建壳层按钮提示".Translate();
			layerRmvButton.tips.tipText = "清空壳层参数提示".Translate();
			layerRmvText.text = "*";

			UIDynamicPivotTip layerTip = layerAddButton.GetComponent<UIDynamicPivotTip>();
			RectTransform layerAddRect = layerTip.anchorCtl.rectTrans;
			TipPivot tipPivot = TipPivot.CenterRight;
			layerAddRect.anchoredPosition = UIDynamicPivotTip.GetTipBluePrintPos(layerTip.anchorUI, layerAddRect, tipPivot);
			layerAddRect.sizeDelta = UIDynamicPivotTip.GetTipBluePrintSize(layerTip.anchorUI, layerAddRect, tipPivot);
		}
	}

    public void OnSelectionChange()
    {
    }

    public void ResetRects()
	{
		displayGroupRectTrans.gameObject.SetActive(false);
		bpGroupRectTrans.gameObject.SetActive(false);
	}

    public void UpdateRects()
	{
		// The current expand state is read before it is overwritten, so an expanded group stays at
		// 157 and a collapsed one at -50.
		displayGroupHeight = displayGroupExpand ? 157f : -50f;
		display1PosY = -30f;
		display2PosY = -74f;
		display3PosY = -118f;
		display4PosY = -192f;
		// bpGroupPosY is set before bp1PosY, so both its setter and blueprintGroupExpand compare
		// against the previous bp1PosY.
		bpGroupPosY = blueprintGroupExpand ? 50f : -50f;
		bp1PosY = -30f;
		bp2PosY = -110f;

		// Both groups are revealed only when a solar sail is selected.
		displayGroupRectTrans.gameObject.SetActive(!layerFull);
		bpGroupRectTrans.gameObject.SetActive(!layerFull);
	}

    public void UpdateIndexButtons()
    {
        // The open-state array is rebuilt on each call at the size of the layer array. Only the
        // current index is set, and it comes from the swarm panel's expand state.
        editor.hierarchy.layerIndicatorOpenState = new bool[editor.layers.Length];
        editor.hierarchy.layerIndicatorOpenState[editor.layerIndex] = editor.uiSwarmPanel.displayGroupExpand;

		// Null-conditional assignment: it is skipped when the current layer slot is empty.
		editor.layers[editor.layerIndex]?.owner.blueprintOpenState = editor.uiSwarmPanel.blueprintGroupExpand;

		// index counts only non-null layers, so the buttons are packed: layers in slots 0 and 2
		// fill buttons 0 and 1, labelled 1 and 2.
		int index = 0;
        foreach (DysonLayer layer in editor.layers)
        {
            if (layer is null) continue;

            var _c = (DysonSphereLayer)layer;
            string text, tip;
            if (_c is not null)
            {
	            // The label joins the translated prefix, the one-based button number, "###" and
	            // the id formatted with ToDatString.
	            text = string.Concat("壳层".Translate(), (index + 1).ToString(), "###", ((VegetableJelly)_c.id).ToDatString());
	            tip = "将在此绘制模块".Translate();
            }
            else
            {
	            text = string.Concat("闲置".Translate(), (index + 1).ToString(), "###", layer.id);
	            tip = "请在规划界面选择".Translate();
            }

            layerButtons[index].gameObject.SetActive(true);
            layerButtons[index].GetComponentInChildren<Text>(true).text = text;
            layerButtons[index].tips.textTran = text;
            layerButtons[index].tips.tipText = tip;
            index++;
        }
        // Buttons left over, up to eleven, are hidden and their texts blanked.
        for (int i = index; i < 11; i++)
        {
            layerButtons[i].gameObject.SetActive(false);
            layerButtons[i].GetComponentInChildren<Text>(true).text = "";
            layerButtons[i].tips.textTran = "";
            layerButtons[i].tips.tipText = "";
        }
    }

    public override void _OnLateUpdate()
    {
		// Relabels the visible buttons the same way UpdateIndexButtons does on every late update,
		// but leaves their tip texts unchanged.
		int index = 0;
		foreach (DysonLayer layer in editor.layers)
		{
			if (layer is null) continue;

			DysonSphereLayer _c = (DysonSphereLayer)layer;
			string text;
			if (_c is not null)
			{
				text = string.Concat("壳层".Translate(), (index + 1).ToString(), "###", ((VegetableJelly)_c.id).ToDatString());
			}
			else
				text = string.Concat("闲置".Translate(), (index + 1).ToString(), "###", layer.id);

			layerButtons[index].gameObject.SetActive(true);
			layerButtons[index].GetComponentInChildren<Text>(true).text = text;
			layerButtons[index].tips.textTran = text;
			index++;
		}

		// The add button is hidden once the number of non-null layers reaches
		// DysonSphere.kMaxLayerCount.
		if (index >= DysonSphere.kMaxLayerCount)
		{
			layerAddButton.gameObject.SetActive(false);
			return;
		}

		layerAddButton.gameObject.SetActive(true);
		layerAddButton.GetComponentInChildren<Text>(true).text = "";
		layerAddButton.tips.textTran = "";
    }

    public void OnShellLayerButtonLeftClick(int obj)
	{
		// The button index becomes the editor's layer index, and then the inspector is cleared.
		editor.layerIndex = obj;
		editor.inspector.ClearRightInsp();
	}

	public void OnShellLayerButtonRightClick(int obj)
	{
	}

	public void OnLayerAddClick(int obj)
	{
		editor.AddLayer(base.gameObject);
	}

	public void RemoveLayer()
	{
		// The layer is freed before its slot is cleared to null.
		editor.layers[editor.layerIndex].Free();
		editor.layers[editor.layerIndex] = null;
	}

	public void ClearAndRemoveLayer()
	{
		// Clears the shell panel with the layer switched off before freeing it, then advances
		// layerIndex by one.
		editor.ClearShellPanel(switchOffLayer: true);
		editor.layers[editor.layerIndex].Free();
		editor.layers[editor.layerIndex] = null;
		editor.layerIndex++;
	}

	public void OnLayerRemoveClick(int obj)
	{
		editor.ClearShellPanel();
	}

	public void OnCopyClick1(int obj)
	{
		// Clears isDEditorComBuildingQ before copying; OnBlueprintSuccessful sets it back to true.
		GameMain.data.dysonSpheres.isDEditorComBuildingQ = false;

		// Copies only the current layer, through a one-element id array, then swaps the highlight
		// so paste is the one highlighted.
		editor.controlPanel.blueprintPanel.layerIds = new int[1];
		editor.controlPanel.blueprintPanel.layerIds[0] = editor.layerIndex;
		editor.controlPanel.buildConfig.Copy();
		bpCopyButton1.highlighted = false;
		bpPasteButton1.highlighted = true;
	}

	// Single Blueprint Paste
	public void OnPasteClick1(int obj)
	{
		ApplySingleLayerBlueprint();
	}

	public void ApplySingleLayerBlueprint()
	{
		// The index is saved and written back both before and after SinglePaste, so the same layer
		// stays selected through the apply and the paste.
		int index = editor.layerIndex;
		
        GameMain.data.dysonSpheres.isDEditorComBuildingQ = false;

		// With no sphere, the control window is force-closed and nothing is applied.
		if (GameMain.data.dysonSpheres.dysonSphere is null)
		{
			editor.controlPanel.windowCtl.ForceClose();
			return;
		}

		editor.layerIndex = index;
		editor.controlPanel.buildConfig.ApplyDysonSphereLayerBluePrint(GameMain.data.dysonSpheres.dysonSphere);
		
		editor.controlPanel.blueprintPanel.SinglePaste();

		editor.layerIndex = index;
		editor.inspector.ClearRightInsp();

        bpCopyButton1.highlighted = true;
		bpPasteButton1.highlighted = false;

		// The mission is marked dirty only when gameDesc.isInfluenceMission is set and a UIGame
		// exists.
		UIGame uiGame = GameMain.data.gameDesc.isInfluenceMission ? UIRoot.instance.uiGame : null;
		bool activated = uiGame != null;
		if (activated)
		{
			UIGame uiGame2 = GameMain.data.gameDesc.isInfluenceMission ? UIRoot.instance.uiGame : null;
			if (uiGame2 != null)
			{
				uiGame2.SetMissionDirty();
			}
		}
	}

	public void OnCopyClick2(int obj)
	{
		GameMain.data.dysonSpheres.isDEditorComBuildingQ = false;

        // The indices are cloned, so later changes to editor.layerIndices do not alter the stored
        // copy list.
        editor.controlPanel.blueprintPanel.layerIds = (int[]) editor.layerIndices.Clone();
		editor.controlPanel.buildConfig.Copy();
        bpCopyButton2.highlighted = false;
		bpPasteButton2.highlighted = true;
	}

	public void OnPasteClick2(int obj)
	{
		GameMain.data.dysonSpheres.isDEditorComBuildingQ = false;

		ApplyDysonLayersBlueprint();
		// Shown after the apply call returns, with a single confirm button.
		UIMessageBox.Show(
			"粘贴戴森球层级蓝图提示".Translate(),
			"已根据蓝图构造".Translate(),
			"确认".Translate(),
			1
		);

        bpCopyButton2.highlighted = true;
		bpPasteButton2.highlighted = false;

        // This check reads editor.gameData.isInfluenceMission, whereas ApplySingleLayerBlueprint
        // reads gameDesc.
        if (editor.gameData.isInfluenceMission)
        {
            UIGame uiGame = UIRoot.instance.uiGame;
            if (uiGame != null)
            {
                uiGame.SetMissionDirty();
            }
        }
	}

	public void ApplyDysonLayersBlueprint()
	{
		if (GameMain.data.dysonSpheres.dysonSphere is null)
		{
			editor.controlPanel.windowCtl.ForceClose();
			return;
		}

		editor.controlPanel.buildConfig.ApplyDysonSphereLayerBluePrint(GameMain.data.dysonSpheres.dysonSphere);
		editor.controlPanel.blueprintPanel.LayerPaste();
		editor.inspector.ClearRightInsp();
	}

	public void OnBlueprintSuccessful()
	{
		// Adds a layer through the button at the current index, then clears the shell panel with
		// the layer switched off, before the swarm panel is rewired.
		editor.AddLayer(editor.layerButtons[editor.layerIndex]);

		editor.ClearShellPanel(switchOffLayer: true);

		// References are assigned before _OnOpen runs, because its UpdateIndexButtons reads
		// editor.
		editor.uiSwarmPanel.editor = editor;
		editor.uiSwarmPanel.controlPanel = editor.controlPanel;
		editor.uiSwarmPanel.hierarchy = editor.hierarchy;
		editor.uiSwarmPanel.inspector = editor.inspector;
		editor.uiSwarmPanel.OnCreate();
		editor.uiSwarmPanel.OnInit();
		editor._OnRegEvent();
		editor.uiSwarmPanel._OnOpen();

		editor.uiShellPanel.displayGroupExpand = false;
		editor.uiShellPanel.blueprintGroupExpand = false;

		// Set last, after the panels have been rebuilt; the copy and paste handlers clear it
		// again.
		GameMain.data.dysonSpheres.isDEditorComBuildingQ = true;
	}

	public void UpdateDisplayToggleSprite()
	{
		// Mirrors the current layer's hide flags into the states so the next click toggles from
		// the real value.
		displayStateE1 = editor.layers[editor.layerIndex].hideDysonNodes ? 0 : 1;
		displayStateG1 = editor.layers[editor.layerIndex].hideDysonFrames ? 0 : 1;

		displayToggleImgE1.sprite = displayStateE1 == 0 ? check_off_sprite : check_on_sprite;
		displayToggleImgG1.sprite = displayStateG1 == 0 ? check_off_sprite : check_on_sprite;
	}

	public void OnDisplayEButtonClick1(int obj)
	{
		// The state and the layer flag are flipped together, then the sprite is updated.
		if (displayStateE1 == 0)
        {
			displayStateE1 = 1;
			editor.layers[editor.layerIndex].hideDysonNodes = false;
        }
        else
        {
			displayStateE1 = 0;
			editor.layers[editor.layerIndex].hideDysonNodes = true;
        }
		displayToggleImgE1.sprite = displayStateE1 == 0 ? check_off_sprite : check_on_sprite;
	}

	public void OnDisplayGButtonClick1(int obj)
	{
		if (displayStateG1 == 0)
		{
			displayStateG1 = 1;
			editor.layers[editor.layerIndex].hideDysonFrames = false;
		}
		else
		{
			displayStateG1 = 0;
			editor.layers[editor.layerIndex].hideDysonFrames = true;
		}
		displayToggleImgG1.sprite = displayStateG1 == 0 ? check_off_sprite : check_on_sprite;
	}

	public void OnDisplayEButtonClick2(int obj)
	{
		DysonLayer layer;
		// Applies the current E1 state to every non-null layer: state 0 hides nodes everywhere.
		// Neither the state nor the sprite changes here.
		for (int i = 0; i < editor.layers.Length; i++)
        {
			layer = editor.layers[i];
			if (layer is null) continue;
			layer.hideDysonNodes = displayStateE1 == 0;
			editor.inspector.ClearRightInsp();
        }
	}

	public void OnDisplayGButtonClick2(int obj)
	{
		DysonLayer layer;
		for (int i = 0; i < editor.layers.Length; i++)
		{
			layer = editor.layers[i];
			if (layer is null) continue;
			// Same pattern for frames, driven by the G1 state; the inspector is cleared once for
			// each non-null layer.
			layer.hideDysonFrames = displayStateG1 == 0;
			editor.inspector.ClearRightInsp();
		}
	}

	public void OnHideFarSideButtonClick(int obj)
	{
		// Flips the editor flag, then refreshes visibility; the sprite reads on while the far side
		// is hidden.
		editor.hideFarSideDysonShell = !editor.hideFarSideDysonShell;
		HideFarshellDE.UpdateForcePlaintVisible();
		hideFarSideToggleImg.sprite = editor.hideFarSideDysonShell ? check_on_sprite : check_off_sprite;
	}

	public void OnHideRocketButtonClick(int obj)
	{
		editor.hideAllDysonRocket = !editor.hideAllDysonRocket;
		// The sprite reads on while rockets are hidden.
		hideRocketToggleImg.sprite = editor.hideAllDysonRocket ? check_on_sprite : check_off_sprite;
	}
}
