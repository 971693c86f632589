/*
 * Panel around the extrude graph of a bone's extrude filter. Its buttons reset the filter's main
 * body or display points, and its X and Y fields edit the control point pressed in the graph, with
 * X limited to 0..10 and Y to -10..10. Each edit refreshes the graph, flags
 * selection.hasFilterChange and marks the quick-create data static-dirty. The bone's photon-lock
 * flag in the shared states locks or unlocks the graph on open and on each boost event. Each frame
 * the panel hands the graph's selected points to the editor selection and places the point-info
 * group.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using VoxelBuilder;

public partial class UIMechaBoneInspectorExtrudeFilter : UIMechaBoneInspectorBase
{
	public VoxelFilter_Extrude				filter;
	public UIMechaBoneInspectorExtrudeGraph	graph;

	public GameObject						pointInfoGroup;

	public UIButton							resetButton;
	public Text								xLabel;
	public Text								yLabel;
	public InputField						xInput;
	public InputField						yInput;
	public UIButton							hardButton;
	public UIButton							softButton;
	public UIButton							autoButton;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
	{
		base._OnCreate();
		rectTrans		= GetComponent<RectTransform>();
		boneGroup		= GetComponentInParent<UIMechaBoneGroup>();
		mechaEditor		= boneGroup.mechaEditor;

		// Passes the editor, group and row references on to the graph.
		graph.mechaEditor			= mechaEditor;
		graph.boneGroup				= boneGroup;
		graph.inspector				= inspector;

		// The click handlers ignore their int argument.
		resetButton._onClick		= OnResetButtonClick;
		hardButton._onClick			= OnHardButtonClick;
		softButton._onClick			= OnSoftButtonClick;
		autoButton._onClick			= OnAutoButtonClick;

		xInput.onEndEdit.AddListener(OnXInputEndEdit);
		yInput.onEndEdit.AddListener(OnYInputEndEdit);

		UIButton pointCenterButton	= pointInfoGroup.transform.Find("point-center-button").GetComponent<UIButton>();
		UIButton contentXButton		= pointInfoGroup.transform.Find("content-x/button").GetComponent<UIButton>();
		UIButton contentYButton		= pointInfoGroup.transform.Find("content-y/button").GetComponent<UIButton>();

		// Each shortcut needs a pressed point. The centre button moves the view there, and the X
		// and Y buttons copy the coordinate with one decimal, so 4 shows as 4 and 2.56 as 2.6.
		pointCenterButton._onClick	= (index) => { if (graph._downCtrlIndex >= 0) graph.viewCenter = filter.ctrlData[graph._downCtrlIndex].point; };
		contentXButton._onClick		= (index) => { if (graph._downCtrlIndex >= 0) xInput.text = filter.ctrlData[graph._downCtrlIndex].point.x.ToString("0.#"); };
		contentYButton._onClick		= (index) => { if (graph._downCtrlIndex >= 0) yInput.text = filter.ctrlData[graph._downCtrlIndex].point.y.ToString("0.#"); };
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
	{
		base._OnDestroy();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
	{
		return base._OnInit();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
		// With skipTierCheck set, the graph is not freed with this panel.
		if (!skipTierCheck)
			graph.Free();

		base._OnFree();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
	{
		// Subscribed while events are registered and removed in _OnUnregEvent.
		GGR.BuffEvent.IsPBActiveChange += OnPhotonBoostActiveChange;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
	{
		GGR.BuffEvent.IsPBActiveChange -= OnPhotonBoostActiveChange;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
	{
		gameObject.SetActive(true);

		// The cast gives null if the bone's filter is not an extrude filter.
		filter = boneArmorModel.filter as VoxelFilter_Extrude;

		// Both conditions are evaluated, and exactly one of them holds: a lock flag without
		// skipTierCheck locks the graph, and anything else unlocks it.
		if (!skipTierCheck && GetBoneState(boneId, SOCKET_PHOTON_LOCKED))
		{
			PhotonBoostLock();
		}

		if (skipTierCheck || !GetBoneState(boneId, SOCKET_PHOTON_LOCKED))
		{
			PhotonBoostUnlock();
		}
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
		gameObject.SetActive(false);

		// Without skipTierCheck, closing clears the graph's lastBodyParam.
		if (!skipTierCheck)
			graph.lastBodyParam = null;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
		// Copies the selected indices into the editor selection every frame.
		selection.selectPoints = graph.selectedPoints.ToArray();

		//	Panel Position
		Vector3 p;
		Canvas cv = mechaEditor.editor.raycastCanvas;
		var game = UIRoot.instance.uiGame;
		// A camera-space canvas with a pressed point anchors the info group at that point;
		// otherwise it sits 40 units above the mouse.
		if (cv.renderMode == RenderMode.ScreenSpaceCamera && graph._downCtrlIndex >= 0)
		{
			Vector3 e = (cv.transform as RectTransform).localScale;
			Vector3 n = Vector3.Scale(filter.ctrlData[graph._downCtrlIndex].point, e);
			p = cv.transform.TransformPoint(n);
			p.z = 0f;
			p = graph.transform.TransformPoint(p);
		}
		else
		{
			Vector2 n = game.localMousePosition;
			p = cv.transform.TransformPoint((Vector3)n + Vector3.up * 40f);
		}

		// h runs from 0.85 at pixelStep 0.2 up to 1.25 at -0.2.
		h = Mathf.Lerp(0.85f, 1.25f, Mathf.InverseLerp(0.2f, -0.2f, graph.pixelStep));
		game.SetUIInScreen(pointInfoGroup.transform as RectTransform, p, -Vector2.up, 8f);
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
	{
		// The tier image is visible only while the graph is not interactable.
		PhotonBoostUpdateTierImage(tierImage);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnResetButtonClick(int obj)
	{
		// Each button follows the same sequence: reset, call the graph's RefreshAll, flag the
		// filter change and mark the quick-create data static-dirty.
		filter.ResetMainBody();
		UpdateAll();
		selection.hasFilterChange = true;
		boneGroup.quickCreate.MarkStaticDirty();

		graph.RefreshAll();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHardButtonClick(int obj)
	{
		// Hard, soft and auto pass modes 0, 1 and 2.
		filter.ResetDisplayPoints(0);
		UpdateAll();
		selection.hasFilterChange = true;
		boneGroup.quickCreate.MarkStaticDirty();

		graph.RefreshAll();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSoftButtonClick(int obj)
	{
		filter.ResetDisplayPoints(1);
		UpdateAll();
		selection.hasFilterChange = true;
		boneGroup.quickCreate.MarkStaticDirty();

		graph.RefreshAll();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAutoButtonClick(int obj)
	{
		filter.ResetDisplayPoints(2);
		UpdateAll();
		selection.hasFilterChange = true;
		boneGroup.quickCreate.MarkStaticDirty();

		graph.RefreshAll();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnXInputEndEdit(string text)
	{
		// Unparsable text changes nothing.
		if (!float.TryParse(text, out float value))
			return;
		// Works on the graph's pressed point, so one must be pressed.
		Vector2 cd = filter.ctrlData[graph._downCtrlIndex].point;
		// X is clamped to 0..10: entering -3 stores 0.
		cd.x = Mathf.Clamp(value, 0f, 10f);
		filter.ctrlData[graph._downCtrlIndex].point = cd;
		UpdateAll();
		selection.hasFilterChange = true;
		boneGroup.quickCreate.MarkStaticDirty();
		// The field shows the stored value with one decimal.
		xInput.text = cd.x.ToString("0.#");
		graph.RefreshAll();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnYInputEndEdit(string text)
	{
		if (!float.TryParse(text, out float value))
			return;
		Vector2 cd = filter.ctrlData[graph._downCtrlIndex].point;
		// Y keeps the extrude range of -10..10: entering -12 stores -10.
		cd.y = Mathf.Clamp(value, -10f, 10f);
		filter.ctrlData[graph._downCtrlIndex].point = cd;
		UpdateAll();
		selection.hasFilterChange = true;
		boneGroup.quickCreate.MarkStaticDirty();
		yInput.text = cd.y.ToString("0.#");
		graph.RefreshAll();
	}
}

// The second part: the photon-boost tier lock and the refresh.
public partial class UIMechaBoneInspectorExtrudeFilter
{
	/// <summary>
	/// When set, open ignores the lock flag, and free and close leave the graph alone.
	/// </summary>
	[System.NonSerialized] public bool skipTierCheck;
	/// <summary>
	/// Set every frame from the graph's pixelStep.
	/// </summary>
	[System.NonSerialized] public float h = 1f;
	public Image tierImage;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PhotonBoostLock()
	{
		// A non-interactable graph ignores all pointer callbacks.
		graph.interactable = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PhotonBoostUnlock()
	{
		graph.interactable = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PhotonBoostUpdateTierImage(Image image)
	{
		if (image != null)
			image.enabled = !graph.interactable;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPhotonBoostActiveChange()
	{
		// Follows the bone's current lock flag without consulting skipTierCheck.
		if (GetBoneState(boneId, SOCKET_PHOTON_LOCKED))
			PhotonBoostLock();
		else
			PhotonBoostUnlock();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateAll()
	{
		// Only calls the graph's RefreshAll.
		graph.RefreshAll();
	}
}
