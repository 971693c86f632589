// A painting of a layer, bound to a swarm orbit (0: none).
public class DysonLayerPainting
{
	public int orbitId;
}
