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
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		return false;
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
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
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
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectionChange()
	{
	}
}
