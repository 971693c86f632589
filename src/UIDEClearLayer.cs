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
		DysonSphere sphere = GameMain.data.dysonSpheres[GameMain.galaxy.StarById(this.starId).index];
		DysonSphereLayer layer = sphere != null ? sphere.layersIdBased[this.layerId] : null;
		if (layer == null)
		{
			return;
		}
		layer.ClearShells();
		layer.ClearFrames();
		layer.ClearNodes();
		layer.ClearPaints();
	}
}
