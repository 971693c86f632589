using UnityEngine;

// The editor's toolbox: its brush modules, the node input module and the model slot the next node takes.
public class UIDEToolbox : ManualBehaviour
{
	// The node brush's input panel: a node typed by longitude, latitude and height, or x, y, z.
	[SerializeField]
	public UIDENodeBrushInputPanel nodeInputPanel;

	public override void _OnOpen()
	{
		this.nodeInputPanel._Open();
	}

	public override void _OnClose()
	{
		this.nodeInputPanel._Close();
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
