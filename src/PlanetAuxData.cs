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

    // The points of the grid.
    public PlanetAuxPoint[] data = new PlanetAuxPoint[0];

    // The index of the point nearest to (x, y, z); -1 where the grid has none.
    public int GetClosestPoint(float x, float y, float z)
    {
        UnityEngine.Vector3 p = new UnityEngine.Vector3(x, y, z);
        int closest = -1;
        float best = float.MaxValue;
        for (int i = 0; i < this.data.Length; i++)
        {
            float d = (this.data[i].pos - p).sqrMagnitude;
            if (d < best)
            {
                best = d;
                closest = i;
            }
        }
        return closest;
    }
}
