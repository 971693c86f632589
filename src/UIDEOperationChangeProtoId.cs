// The selected nodes or shells of a layer take other prototypes.
public class UIDEOperationChangeProtoId : UIDEOperation
{
	public int starId;
	public int layerId;
	public ushort[] protoIds;
	public UIDEProtoType type;

	public UIDEOperationChangeProtoId(int starId, int layerId, ushort[] protoIds, UIDEProtoType type)
	{
		this.starId = starId;
		this.layerId = layerId;
		this.protoIds = protoIds;
		this.type = type;
	}

	// The selected parts of the type on the layer take the first prototype.
	public override void Do(UIDysonEditor editor)
	{
		int protoId = this.protoIds[0];
		if (this.type == UIDEProtoType.DysonNode)
		{
			editor.selection.selectedNodes.FindAll((DysonNode n) => n.layerId == this.layerId).ForEach((DysonNode n) => n.protoId = protoId);
		}
		else if (this.type == UIDEProtoType.DysonFrame)
		{
			editor.selection.selectedFrames.FindAll((DysonFrame f) => f.layerId == this.layerId).ForEach((DysonFrame f) => f.protoId = protoId);
		}
		else
		{
			editor.selection.selectedShells.FindAll((DysonShell s) => s.layerId == this.layerId).ForEach((DysonShell s) => s.protoId = protoId);
		}
	}
}
