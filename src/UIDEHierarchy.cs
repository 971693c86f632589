using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UIDEHierarchy : ManualBehaviour
{
	public GameData gameData;

	[UnityEngine.SerializeField]
	public UIDysonEditor editor;

	[UnityEngine.SerializeField]
	public UIDEInspector inspector;

	[UnityEngine.SerializeField]
	public UIDELayerPanel layerPanel;

	[UnityEngine.SerializeField]
	public UIDESwarmPanel swarmPanel;

	[UnityEngine.SerializeField]
	public RectTransform selfRect;

	[UnityEngine.SerializeField]
	public RectTransform miniToolBox;

	[UnityEngine.SerializeField]
	public UIButton selectAllNodeButton;

	[UnityEngine.SerializeField]
	public UIButton selectAllFrameButton;

	[UnityEngine.SerializeField]
	public UIButton selectAllShellButton;

	public StringBuilder sbw;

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
	public override void _OnOpen()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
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
	public override void _OnUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DisplayAccordingly()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectionChange()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ShouldLayerPanelDisplay()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectAllNodeButtonClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectAllFrameButtonClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectAllShellButtonClick(int obj)
	{
	}
}
