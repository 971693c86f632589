using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using Assets.Scripts.UI;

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

	// The panels take the editor, and the buttons the missing scene would hold are made: 11 layer buttons,
	// 10 orbit buttons (each handing its number, from 1 for the layers).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		this.layerPanel.editor = this.editor;
		this.layerPanel.controlPanel = this.editor.controlPanel;
		this.layerPanel.hierarchy = this;
		this.layerPanel.inspector = this.inspector;
		this.swarmPanel.editor = this.editor;
		this.swarmPanel.controlPanel = this.editor.controlPanel;
		this.swarmPanel.hierarchy = this;
		this.swarmPanel.inspector = this.inspector;
		if (this.layerPanel.layerButtons.Length == 0)
		{
			this.layerPanel.layerButtons = UIDEHierarchy.MakeButtons(this.layerPanel.transform, "layerButton", 11, 1);
		}
		if (this.swarmPanel.orbitButtons.Length == 0)
		{
			this.swarmPanel.orbitButtons = UIDEHierarchy.MakeButtons(this.swarmPanel.transform, "orbitButton", 10, 0);
		}
		if (this.layerPanel.layerRmvButton.GetComponent<Button>() == null)
		{
			// The remove button's own Button, whose click the layer panel listens to.
			this.layerPanel.layerRmvButton.button = this.layerPanel.layerRmvButton.gameObject.AddComponent<Button>();
		}
		if (this.layerPanel.layerAddButton.GetComponent<UIDynamicPivotTip>() == null)
		{
			// The add button's tip, placed beside the button.
			UIDynamicPivotTip tip = this.layerPanel.layerAddButton.gameObject.AddComponent<UIDynamicPivotTip>();
			tip.anchorUI = this.layerPanel.layerAddButton.GetComponent<RectTransform>();
			tip.anchorCtl.rectTrans = new GameObject("tip", typeof(RectTransform)).GetComponent<RectTransform>();
			tip.anchorCtl.rectTrans.SetParent(this.layerPanel.layerAddButton.transform, false);
		}
		this.overview.editor = this.editor;
		this.overview._Create();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static UIButton[] MakeButtons(Transform parent, string name, int count, int firstData)
	{
		UIButton[] buttons = new UIButton[count];
		for (int i = 0; i < count; i++)
		{
			GameObject go = new GameObject(name + i);
			go.transform.SetParent(parent, false);
			buttons[i] = go.AddComponent<UIButton>();
			buttons[i].button = go.AddComponent<Button>();
			buttons[i].data = firstData + i;
			GameObject label = new GameObject("text");
			label.transform.SetParent(go.transform, false);
			label.AddComponent<Text>();
			go.SetActive(false);
		}
		return buttons;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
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
	public override void _OnOpen()
	{
		this.DisplayAccordingly();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		this.layerPanel._Close();
		this.swarmPanel._Close();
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
		this.DisplayAccordingly();
	}

	// The layer panel (its layer buttons, the add button of the first layer) is shown while a sphere is in view;
	// the swarm panel, which holds the orbits of a layer, while the editor is on a layer of its sphere.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DisplayAccordingly()
	{
		if (this.ShouldLayerPanelDisplay())
		{
			this.layerPanel._Open();
		}
		else
		{
			this.layerPanel._Close();
		}
		DysonSphereLayer[] layers = this.editor.layers;
		if (this.editor.layerIndex > 0 && this.editor.layerIndex < layers.Length && layers[this.editor.layerIndex] == null)
		{
			// The layer in view was removed: the editor turns to the first layer left, and the layer buttons follow.
			int first = 0;
			foreach (DysonSphereLayer layer in layers)
			{
				if (layer != null && first == 0)
				{
					first = layer.id;
				}
			}
			this.editor.layerIndex = first;
			this.layerPanel.UpdateIndexButtons();
		}
		if (this.editor.layerIndex > 0 && this.editor.layerIndex < layers.Length && layers[this.editor.layerIndex] != null)
		{
			this.swarmPanel._Open();
		}
		else
		{
			this.swarmPanel._Close();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectionChange()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ShouldLayerPanelDisplay()
	{
		return this.editor.sphere != null;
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

	[UnityEngine.SerializeField]
	public UIDEOverview overview;

	// Per layer: whether its indicator is open.
	public bool[] layerIndicatorOpenState = new bool[0];
}
