/*
 * Drives one bone's row in the mecha editor's bone list. The row shows the bone's name and
 * switches among the info, voxel, filter and material sub-panels through four function buttons;
 * the transform panel is opened separately through OnToolRightButtonClick. Three toggle buttons
 * flip the bone's core, armor and attach sockets, and a delete button removes the bone. Socket
 * flags live in a static dictionary keyed by bone id that every row and panel reads, so a toggle
 * on one row changes what the others see. Toggles and deletion record undo history before editing
 * the armor model, then create or destroy sibling rows found in the group's hierarchy order, using
 * a two-level depth to find a bone's subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using VoxelBuilder;

public partial class UIMechaBoneInspector : ManualBehaviour
{
	public UIMechaEditor		mechaEditor;
	public UIMechaBoneGroup		boneGroup;

	public RectTransform		rectTrans;
	public CanvasGroup			canvasGroup;
	public Text					nameText;
	public Button				funcButton0, funcButton1, funcButton2, funcButton3;
	public Button				transButton1, transButton2, transButton3;
	public Button				delButton;

	public Image				funcButtonImage0, funcButtonImage1, funcButtonImage2, funcButtonImage3;
	public Image				transButtonImage1, transButtonImage2, transButtonImage3;
	public Color				normalColor;
	public Color				highlightColor;

	public UIMechaBoneInspectorInfo			infoPanel;
	public UIMechaBoneInspectorVoxel		voxelPanel;
	public UIMechaBoneInspectorFilter		filterPanel;
	public UIMechaBoneInspectorMaterial		materialPanel;
	public UIMechaBoneInspectorTransform	transformPanel;

	/// <summary>
	/// -1 means no bone: GetDisplayName returns "N/A", and panels opened with this id bind to no
	/// bone.
	/// </summary>
	public int					boneId = -1;
	public MechaArmorModel		mechaModel;

	/// <summary>
	/// Index of the active function button: 0 to 3 once created, -1 before. The toggle handlers
	/// compare against it to fall back to function 0 first.
	/// </summary>
	[NonSerialized]
	public int					functionIndex = -1;

	public float				_height;
	/// <summary>
	/// Holds Time.time from the most recent _OnOpen.
	/// </summary>
	public float				opened_time;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetSelectedBoneId(int _boneId)
	{
		// Returns early on an unchanged id, so the title text is rebuilt only when the bone really
		// changes.
		if (boneId == _boneId)
			return;
		boneId = _boneId;
		RefreshTitle();
	}

	public float height
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _height; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (_height == value)
				return;
			_height = value;
			rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, value);
			// The enclosing group is kept 29 units taller than this row: a row height of 300 gives
			// a group height of 329.
			boneGroup.height = value + 29f;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
	{
		base._OnCreate();
		
		// Requires the row to sit under a UIMechaBoneGroup; the editor and the armor model are
		// both reached through that group.
		boneGroup			= GetComponentInParent<UIMechaBoneGroup>();
		mechaEditor			= boneGroup.mechaEditor;
		rectTrans			= GetComponent<RectTransform>();
		mechaModel			= mechaEditor.mecha.mechaModel;

		(transform as RectTransform).pivot = new Vector2(0f, 1f);

		// The button images are cached so that each click handler can recolour them directly.
		funcButtonImage0	= funcButton0.GetComponent<Image>();
		funcButtonImage1	= funcButton1.GetComponent<Image>();
		funcButtonImage2	= funcButton2.GetComponent<Image>();
		funcButtonImage3	= funcButton3.GetComponent<Image>();
		transButtonImage1	= transButton1.GetComponent<Image>();
		transButtonImage2	= transButton2.GetComponent<Image>();
		transButtonImage3	= transButton3.GetComponent<Image>();

		funcButton0.onClick.AddListener(OnFunctionButton0Click);
		funcButton1.onClick.AddListener(OnFunctionButton1Click);
		funcButton2.onClick.AddListener(OnFunctionButton2Click);
		funcButton3.onClick.AddListener(OnFunctionButton3Click);
		transButton1.onClick.AddListener(OnTransButton1Click);
		transButton2.onClick.AddListener(OnTransButton2Click);
		transButton3.onClick.AddListener(OnTransButton3Click);
		delButton.onClick.AddListener(OnDelButtonClick);

		// 默认使用信息面板
		infoPanel.OpenPanel(boneId);
		// The info panel was opened just above with whatever boneId the row holds at creation,
		// which may still be -1 and so binds it to no bone. The index and button 0's highlight are
		// set to match that panel.
		functionIndex = 0;
		funcButtonImage0.color = highlightColor;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
	{
		// Every sub-panel must already be destroyed, or never assigned, before the row runs its
		// own teardown. isDestroyed relies on Unity's null comparison for destroyed objects.
		Assert.True(infoPanel == null || infoPanel.isDestroyed);
		Assert.True(voxelPanel == null || voxelPanel.isDestroyed);
		Assert.True(filterPanel == null || filterPanel.isDestroyed);
		Assert.True(materialPanel == null || materialPanel.isDestroyed);
		Assert.True(transformPanel == null || transformPanel.isDestroyed);

		base._OnDestroy();
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
	{
		return true;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
	{
		// 暂时禁用外壳绑定
		funcButton3.gameObject.SetActive(false);
		// Only the game objects are hidden. The click listeners attached in _OnCreate stay in
		// place.
		transButton2.gameObject.SetActive(false);
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
	{
		base._OnOpen();
		
		// Open and close change only the canvas group, so the row's game object stays active while
		// closed; alpha, interactability and raycast blocking always move together.
		canvasGroup.alpha			= 1;
		canvasGroup.interactable	= true;
		canvasGroup.blocksRaycasts	= true;
		opened_time					= Time.time;

		// 绑定外壳亮色
		transButtonImage2.color		= GetBoneState(boneId, SOCKET_ARMOR) ? highlightColor : normalColor;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
		// Mirror of _OnOpen: the row turns invisible and stops taking clicks, but it stays in the
		// hierarchy and keeps its place in the group.
		canvasGroup.alpha			= 0;
		canvasGroup.interactable	= false;
		canvasGroup.blocksRaycasts	= false;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTitle()
	{
		// The title follows GetDisplayName, so an id below 0 shows "N/A".
		nameText.text = GetDisplayName();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDisplayName(BoneArmorModel boneModel, string _override_name)
	{
		string id_string;
		// A null or empty disp_name falls back to short_name.
		if (boneModel.data.disp_name == null || boneModel.data.disp_name == "")
			id_string = boneModel.data.short_name;
		else
			id_string = boneModel.data.disp_name;

		// With a non-empty override the name is quoted and the id string follows in brackets:
		// override Arm with short_name B2 gives "Arm" (B2).
		if (!string.IsNullOrEmpty(_override_name))
			return "\"" + _override_name + "\" (" + id_string + ")";

		return id_string;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDisplayName()
    {
        if (boneId < 0) return "N/A";
        var boneModel = mechaModel.GetBone(boneId);
        // A bone without a display object gets an empty override, so only the plain id string is
        // returned.
        string _override_name = boneModel.display != null ? boneModel.display.data.override_name : "";
        return GetDisplayName(boneModel, _override_name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFunctionButton0Click()
	{
		// Each function handler highlights only its own button, opens only its own panel on the
		// current boneId, and closes the other three. It then stores its index and puts the editor
		// in a matching mode; function 0 pairs with select mode.
		funcButtonImage0.color = highlightColor;
		funcButtonImage1.color = normalColor;
		funcButtonImage2.color = normalColor;
		funcButtonImage3.color = normalColor;
		infoPanel.OpenPanel(boneId);
		voxelPanel.ClosePanel();
		filterPanel.ClosePanel();
		materialPanel.ClosePanel();
		transformPanel.ClosePanel();
		functionIndex = 0;
		mechaEditor.SwitchToSelectMode();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFunctionButton1Click()
	{
		funcButtonImage0.color = normalColor;
		funcButtonImage1.color = highlightColor;
		funcButtonImage2.color = normalColor;
		funcButtonImage3.color = normalColor;
		infoPanel.ClosePanel();
		voxelPanel.OpenPanel(boneId);
		filterPanel.ClosePanel();
		materialPanel.ClosePanel();
		transformPanel.ClosePanel();
		functionIndex = 1;
		// Function 1 pairs with erase mode in the editor.
		mechaEditor.SwitchToEraseMode();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFunctionButton2Click()
	{
		funcButtonImage0.color = normalColor;
		funcButtonImage1.color = normalColor;
		funcButtonImage2.color = highlightColor;
		funcButtonImage3.color = normalColor;
		infoPanel.ClosePanel();
		voxelPanel.ClosePanel();
		filterPanel.OpenPanel(boneId);
		materialPanel.ClosePanel();
		transformPanel.ClosePanel();
		// Move mode is aimed at this bone, and then the armor toggle runs. functionIndex is
		// assigned only after OnTransButton2Click, so that call still sees the previous function;
		// if that was already 2, the toggle first switches back to function 0.
		mechaEditor.SwitchToMoveMode(boneId);
		OnTransButton2Click();
		functionIndex = 2;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFunctionButton3Click()
	{
		funcButtonImage0.color = normalColor;
		funcButtonImage1.color = normalColor;
		funcButtonImage2.color = normalColor;
		funcButtonImage3.color = highlightColor;
		infoPanel.ClosePanel();
		voxelPanel.ClosePanel();
		filterPanel.ClosePanel();
		materialPanel.OpenPanel(boneId);
		transformPanel.ClosePanel();
		functionIndex = 3;
		// Function 3 returns the editor to select mode, like function 0.
		mechaEditor.SwitchToSelectMode();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTransButton1Click()
	{
		// Toggling core while function 1 is active first switches back to function 0, which closes
		// the voxel panel and sets select mode.
		if (functionIndex == 1)
			OnFunctionButton0Click();

		// state is the core flag after the toggle: true when the bone is currently not core.
		bool state = !GetBoneState(boneId, SOCKET_CORE);
		BoneArmorModel boneModel = mechaModel.GetBone(boneId);
        // In the menu demo a locked bone stops here. Any switch back to function 0 above has
        // already happened, but nothing has been recorded or changed yet.
        if (DSPGame.IsMenuDemo && boneModel.data.IsLocked)
            return;

        // The edit is registered before any model change, so the history captures the bone as it
        // was.
        mechaEditor.history.RegisterBoneAttachEdit(boneModel);

		transButtonImage1.color = state ? highlightColor : normalColor;
		
		if (mechaEditor.transformGizmo.group == boneId)
		{
			// When the transform gizmo is on this bone, its group becomes 0 if the bone's socket
			// is exactly SOCKET_CORE, and stays on boneId otherwise. The transform panel is then
			// refreshed to match.
			int group = mechaModel.GetBone(boneId).data.socket == SOCKET_CORE ? 0 : boneId;
			mechaEditor.transformGizmo.group = group;
			transformPanel.RefreshAll();
		}

		// All rows in hierarchy order. index is the end of this bone's subtree, worked out from
		// the current core flags.
		List<UIMechaBoneInspector> inspectors = boneGroup.GetComponentsInChildren<UIMechaBoneInspector>().ToList();
		int index = GetLastChildBoneIndexOfBone(inspectors, boneId);
		// The armor flag is cleared in all three branches below.
		SetBoneState(boneId, SOCKET_ARMOR, false);

		if (state)
		{
			// Turning core on: the armor template for the bone's type supplies the material mask
			// for a new internal bone, and the armor is then set up from that template.
			MechaArmor.ArmorTemplate armorTemplate = mechaModel.owner.armor.GetArmorTemplate(boneModel.data.type_id);

			boneModel.sockets.socket_core = false;
			MechaBoneData newBoneData = MechaBoneData.Create(boneModel, armorTemplate.material_mask);
			mechaModel.CreateInternalBone(newBoneData);
			mechaModel.owner.armor.SetupArmorFromTemplate(armorTemplate, true, 0, true);

			// The new row goes at index + 1, just past the bone's subtree, and its transform panel
			// is opened at once.
			UIMechaBoneInspector inspector = boneGroup.CreateInspectorAt(index + 1);
			inspector.OnToolRightButtonClick();
		}
		else if (GetBoneState(boneId, SOCKET_DEFAULT))
		{
			// A bone carrying the default flag is not removed. It becomes a user socket with its
			// user name cleared, and the nodes are rebuilt.
			SetBoneState(boneId, SOCKET_DEFAULT, false);
			boneModel.sockets.socket_default	= false;
			boneModel.sockets.socket_user		= true;
			boneModel.sockets.socket_user_name	= null;
			mechaModel.owner.armor.UpdateNodes();
		}
		else
		{
			// Otherwise the armor component is removed and the bone's rows are destroyed from the
			// end of the subtree backwards.
			SetBoneState(boneId, SOCKET_DEFAULT, false);
			mechaEditor.ClearSelection();
			mechaModel.owner.armor.RemoveComponent(boneId);

			// Unity defers Object.Destroy to the end of the frame, so the list entries remain
			// readable while the loop runs.
			for (int i = index; i >= 0; i--)
			{
				var tempModel = mechaModel.GetBone(inspectors[i].boneId);

				// The walk stops at the first row whose bone keeps the armor flag or has the core
				// bit in its socket. This bone's own armor flag was cleared above, so that flag
				// alone never stops the walk.
				if (GetBoneState(tempModel.id, SOCKET_ARMOR))
					break;

				if ((tempModel.data.socket & SOCKET_CORE) != 0)
					break;

				UnityEngine.Object.Destroy(inspectors[i].gameObject);
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTransButton2Click()
	{
		// Toggling armor while function 2 is active first switches back to function 0.
		if (functionIndex == 2)
			OnFunctionButton0Click();

		// state is the armor flag after the toggle.
		bool state = !GetBoneState(boneId, SOCKET_ARMOR);
		// Turning armor off while the gizmo is on this bone first runs the core toggle, with all
		// of its row creation or removal.
		if (state == false && mechaEditor.transformGizmo.group == boneId)
			OnTransButton1Click();

		BoneArmorModel boneModel = mechaModel.GetBone(boneId);
        if (DSPGame.IsMenuDemo && boneModel.data.IsLocked)
            return;

        // The edit is recorded before any change, as in the other toggles.
        mechaEditor.history.RegisterBoneAttachEdit(boneModel);

		transButtonImage2.color = state ? highlightColor : normalColor;
		boneGroup.UpdateToSelectedBoneState();

		SetBoneState(boneId, SOCKET_ARMOR, state);
		// The shared flag and the model's socket_armor are set together. Turning armor on also
		// clears forced_mirror. The nodes are rebuilt after every toggle.
		boneModel.sockets.socket_armor = state;
		if (state)
		{
			boneModel.data.forced_mirror = false;
		}
		mechaModel.owner.armor.UpdateNodes();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTransButton3Click()
	{
		if (functionIndex == 3)
			OnFunctionButton0Click();

		// state is the current attach flag, and every step below applies its negation.
		bool state = GetBoneState(boneId, SOCKET_ATTACH);
		BoneArmorModel boneModel = mechaModel.GetBone(boneId);
        if (DSPGame.IsMenuDemo && boneModel.data.IsLocked)
            return;

        mechaEditor.history.RegisterBoneAttachEdit(boneModel);

		transButtonImage3.color = state ? normalColor : highlightColor;

		SetBoneState(boneId, SOCKET_ATTACH, !state);
		// The whole socket value is replaced: off gives SOCKET_NONE (0) and on gives SOCKET_ATTACH
		// (4), so any other bits held in data.socket are dropped.
		boneModel.data.socket = state ? SOCKET_NONE : SOCKET_ATTACH;
		// Turning attach off (state true) clears socket_core; turning it on leaves socket_core
		// unchanged.
		boneModel.sockets.socket_core &= !state;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDelButtonClick()
	{
		// Core bones are removed only after confirmation; other bones are removed at once.
		bool isCoreBone			= GetBoneState(boneId, SOCKET_CORE);
		BoneArmorModel boneModel = mechaModel.GetBone(boneId);
        if (DSPGame.IsMenuDemo && boneModel.data.IsLocked)
            return;

        if (isCoreBone)
        {
            // DoRemoveBone is passed as the confirm callback, so the removal runs only if the user
            // confirms. _Create then builds the popup that Show returned.
            PopupCtl popup = UIMessageBox.Show(
                "删除区块", "确定要删除一级区块吗？",
                "确定", "取消", UIMessageBox.INFO,
                DoRemoveBone);
            popup._Create();
        }
        else
        {
            DoRemoveBone();
        }
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoRemoveBone()
    {
        // Core and default flags are expected to agree for any bone reaching removal.
        bool isCoreBone = GetBoneState(boneId, SOCKET_CORE);

        Assert.True(isCoreBone == GetBoneState(boneId, SOCKET_DEFAULT));

        // The deletion is recorded in the studio's history, reached through UIRoot, before the
        // component is removed.
        BoneArmorModel boneModel = mechaModel.GetBone(boneId);
        (UIRoot.instance.uiGame.builder.functionPanel.studio as UIMechaStudio)
            .history.RegisterBoneDelete(boneModel);

        mechaEditor.ClearSelection();
        mechaModel.owner.armor.RemoveComponent(boneId);

        List<UIMechaBoneInspector> inspectors = boneGroup.GetComponentsInChildren<UIMechaBoneInspector>().ToList();
        int index = GetLastChildBoneIndexOfBone(inspectors, boneId);

        // Example walk: a core bone (depth 0) at row 2 with children at rows 3 and 4 gives index
        // 4; rows 4 and 3 are destroyed, then row 2 is the bone itself, so it is destroyed and the
        // loop ends. A non-core bone has no deeper rows, so only its own row goes.
        int depth = GetBoneDepth(boneId);
        for (int i = index; i >= 0; i--)
        {
            UIMechaBoneInspector inspector = inspectors[i];
            // The first row visited is always destroyed. After it, an earlier row of another bone
            // at the same or a shallower depth marks the start of a different subtree and ends the
            // walk.
            if ((i != index) && (inspector.boneId != boneId) && (GetBoneDepth(inspector.boneId) <= depth))
                break;

            //	比如灵境的30006和39006,隐藏30006的时候只能隐藏30000的绑定状态，那么30006就隐藏不掉了，显示的时候又错了
            if (isCoreBone && GetBoneState(inspector.boneId, SOCKET_ARMOR))
                SetBoneState(inspector.boneId, SOCKET_ARMOR, false);

            // The bone's own row is destroyed last, and the loop breaks right after it.
            UnityEngine.Object.Destroy(inspectors[i].gameObject);
            if (inspector.boneId == boneId)
                break;
        }
    }
}

// The second part: the bones' socket states and the data the panels read.
public partial class UIMechaBoneInspector
{
	/// <summary>
	/// Bit flags that combine in one int per bone; for example, core plus armor is 3.
	/// </summary>
	public const int SOCKET_NONE			= 0;
	public const int SOCKET_CORE			= 1;
	public const int SOCKET_ARMOR			= 2;
	public const int SOCKET_ATTACH			= 4;
	public const int SOCKET_DEFAULT			= 8;
	public const int SOCKET_PHOTON_LOCKED	= 16;

	// The socket flags of each bone id.
	public static Dictionary<int, int> boneStates = new Dictionary<int, int>();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetBoneState(int _boneId, int flag)
	{
		// A missing id returns false for any flag.
		return boneStates.TryGetValue(_boneId, out int s) && (s & flag) != 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetBoneState(int _boneId, int flag, bool on)
	{
		// A missing id starts at 0, and an entry is always written. Example: clearing SOCKET_ARMOR
		// from 3 leaves 1.
		boneStates.TryGetValue(_boneId, out int s);
		boneStates[_boneId] = on ? (s | flag) : (s & ~flag);
	}

	// A core bone is at depth 0, the others below it.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetBoneDepth(int _boneId)
	{
		// Only two levels exist: a bone with the core flag is depth 0, and every other bone is
		// depth 1.
		return GetBoneState(_boneId, SOCKET_CORE) ? 0 : 1;
	}

	// The index of the last inspector of the bone's subtree (the bone's own when it has none).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetLastChildBoneIndexOfBone(List<UIMechaBoneInspector> inspectors, int _boneId)
	{
		// Returns -1 when no row shows the bone.
		int index = inspectors.FindIndex(i => i.boneId == _boneId);
		if (index < 0)
			return index;
		int depth = GetBoneDepth(_boneId);
		// Steps forward while the next row is deeper. Example: row depths 0,0,0,1,1,0 with the
		// bone at row 2 give 4. A non-core bone always returns its own row, because no depth
		// exceeds 1.
		while (index + 1 < inspectors.Count && GetBoneDepth(inspectors[index + 1].boneId) > depth)
			index++;
		return index;
	}

	public class FilterButtonGroup
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateChildButtons() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ScrollChildButtons(int index) { }
	}

	public class HomeBox
	{
		public MechaBoneData.HomePosition itemIndex;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshUI() { }
	}

	[NonSerialized] public bool _bind_core = true;
	[NonSerialized] public int filterIndex = -1;
	[NonSerialized] public FilterButtonGroup filterBtnGroup = new FilterButtonGroup();
	[NonSerialized] public HomeBox homeBox = new HomeBox();

	public DataController dataController { get { return mechaEditor.dataController; } }
	/// <summary>
	/// Reads through the editor's data controller on every access, so it always reflects the
	/// controller's current bone.
	/// </summary>
	public MechaBoneData bone { get { return dataController.mechaBone; } }
	public MechaForge forger { get { return MechaForge.forger; } }
	/// <summary>
	/// Another name for transformPanel; the graph panels use it to call RefreshTransformInfo on a
	/// row.
	/// </summary>
	public UIMechaBoneInspectorTransform transformVolumePanel { get { return transformPanel; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectFilter(int index)
	{
		filterIndex = index;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnOpen()
	{
		// Runs the open steps directly, which reapplies the canvas-group visibility and the armor
		// button colour.
		_OnOpen();
	}

	// The right button of the tool: opens the transform panel.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnToolRightButtonClick()
	{
		// Opens the transform panel on this bone without closing the other panels or changing
		// functionIndex.
		transformPanel.OpenPanel(boneId);
	}
}
