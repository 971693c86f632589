/*
 * Drives the swarm-orbit panel for the current layer: up to ten orbit buttons, orbit add and
 * remove, node and frame visibility toggles, and single-layer blueprint copy and paste. _OnInit
 * binds handlers once, and _OnRegEvent attaches editor events so a change of layer index rebuilds
 * the orbit buttons and toggle sprites. UpdateIndexButtons removes duplicate orbit references and
 * writes tips that give each radius as a percentage of 40000. _OnUpdate pushes the stored group
 * height and toggle positions into the rect transforms. The public OnCreate and OnInit wrappers
 * let the blueprint-success handlers rerun this panel's lifecycle.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI;
using Unity.Profiling;

public class UIDESwarmPanel : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public UIDEControlPanel controlPanel;
	[SerializeField] public UIDEHierarchy hierarchy;
	[SerializeField] public UIDEInspector inspector;

	[SerializeField] public RectTransform displayGroupRectTrans;
	[SerializeField] public CanvasGroup display1CanvasGroup;
	[SerializeField] public RectTransform displayToggleRectTrans1;
	[SerializeField] public RectTransform displayToggleRectTrans2;
	[SerializeField] public UIButton displayToggleE1;
	[SerializeField] public UIButton displayToggleG1;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgE1;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgG1;
	[SerializeField] public UIButton displayToggleE2;
	[SerializeField] public UIButton displayToggleG2;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgE2;
	[SerializeField] public UnityEngine.UI.Image displayToggleImgG2;
	[SerializeField] public Sprite check_off_sprite;
	[SerializeField] public Sprite check_on_sprite;
	[SerializeField] public Sprite check_mix_sprite;

	[SerializeField] public UIButton orbitAddButton;
	[SerializeField] public UIButton orbitRmvButton;
	[SerializeField] public UnityEngine.UI.Text orbitRmvText;
	[SerializeField] public UIButton[] orbitButtons;
	[SerializeField] public UnityEngine.UI.Image[] orbitButtonsImg;

	[SerializeField] public RectTransform bpGroupRectTrans;
	[SerializeField] public UIButton bpCopyButton;
	[SerializeField] public UIButton bpPasteButton;
	[SerializeField] public Sprite buttonDefaultSprite;
	[SerializeField] public Sprite buttonHollowSprite;
	[SerializeField] public Color enableColor;
	[SerializeField] public Color disableColor;
	public float _displayGroupHeight;
	public float _display1PosY;
	public float _display2PosY;
	public float _bpGroupPosY;

	/// <summary>
	/// Game time of the last open or close of the display group, written by the displayGroupHeight
	/// setter.
	/// </summary>
	public float display_opened_time;
	/// <summary>
	/// 1 means shown and 0 means hidden, the inverse of the current layer's hide flags.
	/// </summary>
	public float displayStateE1;
	public float displayStateG1;


	/// <summary>
	/// Full at ten radii, matching the ten orbit buttons bound in _OnInit.
	/// </summary>
	public bool orbitFull => editor.layers[editor.layerIndex].orbitRadiusCount >= 10;
	public bool displayGroupExpand => displayGroupHeight > 0f;

	/// <summary>
	/// Null until UpdateIndexButtons runs, which creates a new builder for each orbit.
	/// </summary>
	public StringBuilder sbw;

	public float displayGroupHeight
	{
		get => _displayGroupHeight;
		set
		{
			// A stamp is written only when the height crosses between positive and negative;
			// starting from 0 never stamps.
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
    public float bpGroupPosY
	{
		get => _bpGroupPosY;
		// A plain setter, with no time stamp, unlike the layer panel's version.
		set => _bpGroupPosY = value;
	}

	public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
	{
		display1CanvasGroup.interactable = false;

		orbitAddButton.onClick += OnSwarmOrbitAddClick;
		orbitRmvButton.onClick += OnSwarmOrbitRemoveClick;

		// Binds left and right click on all ten orbit buttons.
		for (int i = 0; i < 10; i++)
		{
			orbitButtons[i].onClick += OnSwarmOrbitButtonClick;
			orbitButtons[i].onRightClick += OnSwarmOrbitButtonRightClick;
		}

		displayToggleE1.onClick += this.OnDisplayEButtonClick1;
		displayToggleG1.onClick += this.OnDisplayGButtonClick1;
		displayToggleE2.onClick += this.OnDisplayEButtonClick2;
		displayToggleG2.onClick += this.OnDisplayGButtonClick2;

		bpCopyButton.onClick += OnCopyClick;
		bpPasteButton.onClick += OnPasteClick;

		return true;
	}

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
        editor.onReviewAllBegin += ResetRects;
        editor.onReviewAllEnd += UpdateRects;
        editor.onSelectionChanged += OnSelectionChange;
        editor.onLayerIndexChanged += UpdateIndexButtons;
		editor.onLayerIndexChanged += UpdateDisplayToggleSprite;
		editor.onShellBlueprintSuccess += OnBlueprintSuccess;
	}

    public override void _OnUnregEvent()
    {
        editor.onReviewAllBegin -= ResetRects;
        editor.onReviewAllEnd -= UpdateRects;
        editor.onSelectionChanged -= OnSelectionChange;
        editor.onLayerIndexChanged -= UpdateIndexButtons;
		editor.onLayerIndexChanged -= UpdateDisplayToggleSprite;
		editor.onShellBlueprintSuccess -= OnBlueprintSuccess;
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
        float num = displayGroupHeight;
        displayGroupRectTrans.sizeDelta = new Vector2(displayGroupRectTrans.sizeDelta.x, num);
        // Controls become clickable only above a height of 30, so the collapsed -50 keeps them
        // disabled.
        display1CanvasGroup.interactable = (num > 30f);
        displayToggleRectTrans1.anchoredPosition = new Vector2(displayToggleRectTrans1.anchoredPosition.x, display1PosY);
        displayToggleRectTrans2.anchoredPosition = new Vector2(displayToggleRectTrans2.anchoredPosition.x, display2PosY);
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
		// Keeps the current expand state (107 open, -50 closed); both groups are shown only while
		// the editor is active.
		displayGroupHeight = displayGroupExpand ? 107f : -50f;
		display1PosY = -30f;
		display2PosY = -74f;
		// bpGroupPosY is fixed at 50, so blueprintGroupExpand (at or above 0) is true after every
		// UpdateRects.
		bpGroupPosY = 50f;

		displayGroupRectTrans.gameObject.SetActive(editor.active);
		bpGroupRectTrans.gameObject.SetActive(editor.active);
	}

    public void UpdateIndexButtons()
    {
        editor.hierarchy.layerIndicatorOpenState = new bool[editor.layers.Length];
        // The current layer's indicator state is taken from this panel's own display group.
        editor.hierarchy.layerIndicatorOpenState[editor.layerIndex] = editor.uiSwarmPanel.displayGroupExpand;

		// Holds the distinct orbits found so far; index is their count and the next free button.
		var orbitReferenced = new DysonOrbit[10];

        int index = 0;
        for (int i = 0; i < editor.layers[editor.layerIndex].orbitRadiusCount; i++)
        {
            DysonOrbit? o = editor.layers[editor.layerIndex].orbits[i];
            if (o is null) continue;

			// Linear search by reference: slots holding A, B, A produce two buttons, not three.
			var j = 0;
			while (j < index)
            {
	            if (orbitReferenced[j] == o)
	            {
		            break;
	            }

	            j++;
            }

            if (j < index) continue;
			orbitReferenced[index] = o;

			sbw = new StringBuilder();

			sbw.Append("轨道".Translate());
			sbw.Append((index + 1).ToString());
			sbw.Append(" ");
			sbw.Append("其半径为球半径的".Translate());
			// The radius is divided by 40000, multiplied by 100 and rounded to four decimals; the
			// raw radius follows "###" in ToDatString form.
			sbw.Append(Math.Round(o.radius / 40000 * 100, 4));
			sbw.Append("%");
			sbw.Append("###");
			sbw.Append(((VegetableJelly)o.radius).ToDatString());

			orbitButtons[index].gameObject.SetActive(true);
			orbitButtons[index].tips.tipText = sbw.ToString();
			
			index++;
        }
        // With at least one orbit, the remove button reads "-" and is highlighted; otherwise it
        // reads "*" and is not highlighted.
        if (index > 0)
        {
            orbitRmvText.text = "-";
            orbitRmvButton.tips.tipText = "移除所有轨道提示".Translate();
            orbitRmvButton.highlighted = true;
        }
        else
        {
            orbitRmvText.text = "*";
            orbitRmvButton.tips.tipText = "清空壳面参数提示".Translate();
            orbitRmvButton.highlighted = false;
        }
        // Leftover buttons, up to ten, are hidden and their texts blanked.
        for (int i = index; i < 10; i++)
        {
            orbitButtons[i].gameObject.SetActive(false);
            orbitButtons[i].GetComponentInChildren<Text>(true).text = "";
            orbitButtons[i].tips.textTran = "";
            orbitButtons[i].tips.tipText = "";
        }
    }

	public override void _OnLateUpdate()
	{
	}

	// Select Swarm Orbit
	public void OnSwarmOrbitButtonClick(int obj)
	{
		// trackIndex is set first. In cursor states 6 and 7, the orbit in slot obj becomes the
		// cursor target and the method returns without clearing the inspector.
		controlPanel.trackIndex = obj;
		if (editor.controlPanel.cursorState == 6 || editor.controlPanel.cursorState == 7)
		{
			controlPanel.cursorTarget = editor.layers[editor.layerIndex].orbits[obj];
			controlPanel.ResetCursorState();
			return;
		}
		// The view target changes only while inSafeArea is set.
		if (UIDysonEditor.inSafeArea)
		{
			editor.selection.viewTarget = this;
			editor.selection.viewTargetModel = editor.layers[editor.layerIndex].orbits[obj];
		}

		editor.inspector.ClearRightInsp();
	}

	public void OnSwarmOrbitButtonRightClick(int obj)
	{
		// Only slots below orbitRadiusCount are passed to RemoveOrbitRadius.
		if (obj < editor.layers[editor.layerIndex].orbitRadiusCount)
		{
			editor.RemoveOrbitRadius(editor.layers[editor.layerIndex].orbits[obj]);
		}
	}

	public void OnSwarmOrbitAddClick(int obj)
	{
		// Adds the orbit that the current layer reports as its preferred new one.
		editor.AddOrbitRadius(editor.layers[editor.layerIndex], editor.layers[editor.layerIndex].GetPrefferedNewOrbit());
	}

	public void OnSwarmOrbitRemoveClick(int obj)
	{
		int orbitCount = editor.layers[editor.layerIndex].orbitRadiusCount;
		// Removes orbits from the highest slot down to 0, skipping empty slots.
		for (int i = orbitCount - 1; i >= 0; i--)
		{
			if (editor.layers[editor.layerIndex].orbits[i] != null)
			{
				editor.RemoveOrbitRadius(editor.layers[editor.layerIndex].orbits[i]);
			}
		}
	}

	public void OnCopyClick(int obj)
	{
		GameMain.data.dysonSpheres.isDEditorComBuildingQ = false;

		// Copies only the current layer, through a one-element id array, then highlights paste.
		editor.controlPanel.blueprintPanel.layerIds = new int[1];
		editor.controlPanel.blueprintPanel.layerIds[0] = editor.layerIndex;
		editor.controlPanel.buildConfig.Copy();
		bpCopyButton.highlighted = false;
		bpPasteButton.highlighted = true;
	}

	public void OnPasteClick(int obj)
	{
		ApplyBlueprint();
	}

	public void ApplyBlueprint()
	{
		// SinglePaste runs before the blueprint is applied, followed by FeedbackSinglePaste; the
		// layer panel applies first and pastes afterwards.
		GameMain.data.dysonSpheres.isDEditorComBuildingQ = false;
		controlPanel.blueprintPanel.SinglePaste();

		editor.controlPanel.buildConfig.ApplyDysonSphereLayerBluePrint(editor.dysonSphere);

		controlPanel.blueprintPanel.FeedbackSinglePaste();
		editor.inspector.ClearRightInsp();

        bpCopyButton.highlighted = true;
		bpPasteButton.highlighted = false;
	}

	public void OnBlueprintSuccess()
	{
		// Same sequence as the layer panel's handler, without ClearShellPanel and without
		// collapsing groups; the flag is set true at the end.
		editor.AddLayer(editor.layerButtons[editor.layerIndex]);

		editor.uiSwarmPanel.editor = editor;
		editor.uiSwarmPanel.controlPanel = editor.controlPanel;
		editor.uiSwarmPanel.hierarchy = editor.hierarchy;
		editor.uiSwarmPanel.inspector = editor.inspector;
		editor.uiSwarmPanel.OnCreate();
		editor.uiSwarmPanel.OnInit();
		editor._OnRegEvent();
		editor.uiSwarmPanel._OnOpen();

		GameMain.data.dysonSpheres.isDEditorComBuildingQ = true;
	}

	public void UpdateDisplayToggleSprite()
	{
		displayStateE1 = editor.layers[editor.layerIndex].hideDysonNodes ? 0 : 1;
		displayStateG1 = editor.layers[editor.layerIndex].hideDysonFrames ? 0 : 1;

		displayToggleImgE1.sprite = displayStateE1 == 0 ? check_off_sprite : check_on_sprite;
		displayToggleImgG1.sprite = displayStateG1 == 0 ? check_off_sprite : check_on_sprite;
	}

	public void OnDisplayEButtonClick1(int obj)
    {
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
		// Sets showHide on every node of every non-null orbit in the current layer: state 0 hides
		// them. displayStateE1 and the sprite are left unchanged.
		DysonLayer layer = editor.layers[editor.layerIndex];
		for (int i = 0; i < layer.orbitRadiusCount; i++)
		{
			if (layer.orbits[i] == null) continue;

			foreach (DysonNode node in layer.orbits[i].nodes)
				node.showHide = displayStateE1 == 0;
		}
		editor.inspector.ClearRightInsp();
	}

	public void OnDisplayGButtonClick2(int obj)
	{
		// Same pattern for frames, driven by the G1 state and limited to the current layer.
		DysonLayer layer = editor.layers[editor.layerIndex];
		for (int i = 0; i < layer.orbitRadiusCount; i++)
		{
			if (layer.orbits[i] == null) continue;

			foreach (DysonFrame frame in layer.orbits[i].frames)
				frame.showHide = displayStateG1 == 0;
		}
		editor.inspector.ClearRightInsp();
	}

	/// <summary>
	/// True while bpGroupPosY is at or above 0.
	/// </summary>
	public bool blueprintGroupExpand => this.bpGroupPosY >= 0f;

	/// <summary>
	/// Public wrappers over _Create and _Init, called by the blueprint-success handlers before the
	/// panel is reopened.
	/// </summary>
	public void OnCreate()
	{
		this._Create();
	}

	public void OnInit()
	{
		this._Init();
	}
}
