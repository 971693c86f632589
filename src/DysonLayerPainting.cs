// A painting of a layer, bound to the orbit of the layer it was painted on (0: none).
public class DysonLayerPainting
{
	public int orbitId;
}
