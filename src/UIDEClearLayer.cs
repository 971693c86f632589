// The nodes, frames, shells and paints of a star's layer are cleared.
public class UIDEClearLayer : UIDEOperation
{
	public int starId;
	public int layerId;

	public UIDEClearLayer(int starId, int layerId)
	{
		this.starId = starId;
		this.layerId = layerId;
	}

	public override void Do(UIDysonEditor editor)
	{
	}
}
