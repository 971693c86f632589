using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.Rendering;

public class UIDEControlPanel : ManualBehaviour
{
	public const double kScaleFactor = 0.00025;

	public GameData gameData;

	[UnityEngine.SerializeField]
	public UIDysonEditor editor;

	[UnityEngine.SerializeField]
	public RectTransform selfRect;

	[UnityEngine.Header("SubUIs")]
	[UnityEngine.SerializeField]
	public UIDETopFunction topFunction;

	[UnityEngine.SerializeField]
	public UIDEHierarchy hierarchy;

	[UnityEngine.SerializeField]
	public UIDEInspector inspector;

	[UnityEngine.SerializeField]
	public UIDEToolbox toolbox;

	[UnityEngine.SerializeField]
	public UIDEPaintingbox paintingbox;

	[UnityEngine.SerializeField]
	public UIDEAddSwarmDialogue addSwarmOrbitDialogue;

	[UnityEngine.SerializeField]
	public UIDEAddLayerDialogue addLayerDialogue;

	[UnityEngine.SerializeField]
	public UIScifiTip brushCursorErrorTip;

	[UnityEngine.SerializeField]
	public UIScifiTip orbitErrorTip;

	[UnityEngine.SerializeField]
	public Text modeText;

	[UnityEngine.SerializeField]
	public Text modeText2;

	[UnityEngine.Header("Settings")]
	[UnityEngine.SerializeField]
	public Color normalColor1;

	[UnityEngine.SerializeField]
	public Color normalColor2;

	[UnityEngine.SerializeField]
	public Color normalColor3;

	[UnityEngine.SerializeField]
	public Color redColor1;

	[UnityEngine.SerializeField]
	public Color redColor2;

	[UnityEngine.SerializeField]
	public Color redColor3;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		this.hierarchy.editor = this.editor;
		this.hierarchy.inspector = this.inspector;
		this.inspector.editor = this.editor;
		this.inspector.controlPanel = this;
		this.inspector.hierarchy = this.hierarchy;
		this.addLayerDialogue.editor = this.editor;
		this.addLayerDialogue.controlPanel = this;
		this.addSwarmOrbitDialogue.editor = this.editor;
		this.addSwarmOrbitDialogue.controlPanel = this;
		this.toolbox.nodeInputPanel.editor = this.editor;
		this.toolbox.nodeInputPanel.toolbox = this.toolbox;
		this.sphereInfo.editor = this.editor;
		this.layerInfo.editor = this.editor;
		this.layerInfo.controlPanel = this;
		this.swarmOrbitInfo.editor = this.editor;
		this.swarmOrbitInfo.controlPanel = this;
		this.nodeInfo.editor = this.editor;
		this.nodeInfo.controlPanel = this;
		this.frameInfo.editor = this.editor;
		this.frameInfo.controlPanel = this;
		this.shellInfo.editor = this.editor;
		this.shellInfo.controlPanel = this;
		foreach (ManualBehaviour info in new ManualBehaviour[] { this.sphereInfo, this.layerInfo, this.swarmOrbitInfo, this.nodeInfo, this.frameInfo, this.shellInfo })
		{
			info._Create();
		}
		this.hierarchy._Create();
		this.inspector._Create();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		this.hierarchy._Init(this.gameData);
		this.inspector._Init(this.gameData);
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		this.hierarchy._Open();
		this.inspector._Open();
		this.toolbox._Open();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		this.addLayerDialogue._Close();
		this.addSwarmOrbitDialogue._Close();
		this.toolbox._Close();
		this.inspector._Close();
		this.hierarchy._Close();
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
	public void OnViewStarChange(DysonSphere dysonSphere)
	{
		this.inspector.OnViewStarChange(dysonSphere);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectionChange()
	{
	}

	[UnityEngine.SerializeField]
	public UIDESphereInfo sphereInfo;

	[UnityEngine.SerializeField]
	public UIDELayerInfo layerInfo;

	[UnityEngine.SerializeField]
	public UIDESwarmOrbitInfo swarmOrbitInfo;

	[UnityEngine.SerializeField]
	public UIDENodeInfo nodeInfo;

	[UnityEngine.SerializeField]
	public UIDEFrameInfo frameInfo;

	[UnityEngine.SerializeField]
	public UIDEShellInfo shellInfo;

	// The radii a new orbit can take, in the order of the orbit preferences.
	public static float[] orbitRadiuses = new float[] { 10000f, 20000f, 30000f, 40000f };

	public DESelection selection => this.editor.selection;
	public UIDEControlPanel.BlueprintPanel blueprintPanel = new UIDEControlPanel.BlueprintPanel();
	public UIDEControlPanel.BuildConfig buildConfig = new UIDEControlPanel.BuildConfig();
	public UIDEControlPanel.WindowControl windowCtl = new UIDEControlPanel.WindowControl();
	public int cursorState;
	public object cursorTarget;
	public int trackId;
	public int trackIndex;
	public int frameCounts;
	public int[] pages = new int[0];
	public int pageIndex;

	// Every info section of the inspector closes.
	public void HideAllInfos()
	{
		this.sphereInfo._Close();
		this.layerInfo._Close();
		this.swarmOrbitInfo._Close();
		this.nodeInfo._Close();
		this.frameInfo._Close();
		this.shellInfo._Close();
	}

	public void CloseAllBrushWindow()
	{
		this.editor.brushMode = UIDysonEditor.EBrushMode.None;
	}

	public void SetPages(int[] pages, int index)
	{
		this.pages = pages;
		this.pageIndex = index;
	}

	public void ResetCursorState()
	{
		this.cursorState = 0;
		this.cursorTarget = null;
	}

	// The edit of the orbit ends (0: confirmed, 1: cancelled).
	public void OnEditButtonClick(int obj)
	{
		UIDysonEditor.editingSwarmOrbitIdCache.Clear();
		this.inspector.OnSelectionChange();
	}

	public class BlueprintPanel
	{
		public int[] layerIds = new int[0];

		public void SinglePaste()
		{
		}

		public void LayerPaste()
		{
		}

		public void FeedbackSinglePaste()
		{
		}
	}

	public class BuildConfig
	{
		public void Copy()
		{
		}

		public void ApplyDysonSphereLayerBluePrint(DysonSphere sphere)
		{
		}
	}

	public class WindowControl
	{
		public void ForceClose()
		{
			UIRoot.instance.uiGame.dysonEditor._Close();
		}
	}
}
