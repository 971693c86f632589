// The vegetation system of a planet's factory: the cluster filter mode the surface is shown with.
public class VegeSystem
{
	public EVectorLayerFilterMode clusterFilterMode;

	public void SetClusterFilterMode(EVectorLayerFilterMode mode)
	{
		this.clusterFilterMode = mode;
	}
}
