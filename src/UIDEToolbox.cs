using UnityEngine;

// The editor's toolbox: its brush modules, the node input module and the model slot the next node takes.
public class UIDEToolbox : ManualBehaviour
{
	// The node brush's input panel: a node typed by longitude, latitude and height, or x, y, z.
	[SerializeField]
	public UIDENodeBrushInputPanel nodeInputPanel;

	// The brush buttons: each picks its brush, and a second click puts it away.
	[SerializeField]
	public UIButton selectButton;

	[SerializeField]
	public UIButton nodeButton;

	[SerializeField]
	public UIButton frameButton;

	[SerializeField]
	public UIButton shellButton;

	[SerializeField]
	public UIButton paintButton;

	[SerializeField]
	public UIButton removeButton;

	public UIDysonEditor editor;

	public override void _OnCreate()
	{
		this.selectButton.data = (int)UIDysonEditor.EBrushMode.Select;
		this.nodeButton.data = (int)UIDysonEditor.EBrushMode.Node;
		this.frameButton.data = (int)UIDysonEditor.EBrushMode.FrameGeo;
		this.shellButton.data = (int)UIDysonEditor.EBrushMode.Shell;
		this.paintButton.data = (int)UIDysonEditor.EBrushMode.Paint;
		this.removeButton.data = (int)UIDysonEditor.EBrushMode.Remove;
	}

	public override void _OnRegEvent()
	{
		foreach (UIButton button in new UIButton[] { this.selectButton, this.nodeButton, this.frameButton, this.shellButton, this.paintButton, this.removeButton })
		{
			button.onClick += this.OnBrushButtonClick;
		}
	}

	public override void _OnUnregEvent()
	{
		foreach (UIButton button in new UIButton[] { this.selectButton, this.nodeButton, this.frameButton, this.shellButton, this.paintButton, this.removeButton })
		{
			button.onClick -= this.OnBrushButtonClick;
		}
	}

	public override void _OnOpen()
	{
		this.nodeInputPanel._Open();
	}

	public override void _OnClose()
	{
		this.nodeInputPanel._Close();
	}

	public void OnBrushButtonClick(int mode)
	{
		this.editor.brushMode = this.editor.brushMode == (UIDysonEditor.EBrushMode)mode ? UIDysonEditor.EBrushMode.None : (UIDysonEditor.EBrushMode)mode;
	}

	public UIDEToolboxBrush[] brushModules = new UIDEToolboxBrush[] { null, null, new UIDEToolboxBrush_Node() };
	public UIDEToolbox.InputModule inputModule = new UIDEToolbox.InputModule();
	public int tmp_modelOffset;
	public int tmp_modelIndex;

	public class InputModule
	{
		public int radius = 1;
		public int[] tmp_nodeTable = new int[2];
		public DysonSphereLayer layer;

		public void ResetInput()
		{
			this.tmp_nodeTable[0] = 0;
			this.tmp_nodeTable[1] = 0;
		}
	}
}
