using System.Collections.Generic;

public class PlanetAuxData
{
    public PlanetData planet;
    public PlanetGrid mainGrid;
    public List<PlanetGrid> customGrids;
    public int activeGridIndex;
    public bool vegeColorChanged;
    // The height of the planet's highest ground above its radius.
    public float maxHeight;
}
