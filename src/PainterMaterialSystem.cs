// The painter's material: the number of brush parameters it takes.
public static class PainterMaterialSystem
{
	public const int NUM_PARAMS = 16;
}
