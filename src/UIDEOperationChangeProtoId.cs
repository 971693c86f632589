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

	public override void Do(UIDysonEditor editor)
	{
	}
}
