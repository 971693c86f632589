public class MilkyWayData
{
    public const int MILKY_WAY_SEED = 898;

    public ClusterContainer clusterContainer;
    public ClusterContainer clusterContainer1;
    public ClusterContainer clusterContainer2;
    public long totalGenCap;
    public long totalSailLaunched;
    public int totalPlayer;
    public int totalDysonSphere;

    // The radius the clusters spread over, and the square of the half-height they are drawn in.
    public float HI0_1048576_radius;
    public float HPRsq0_1048576;

    // The galaxy shown for the selected cluster.
    public MilkyWayShowGalaxy starData;

    public void ClearShowGalaxyForSctuct()
    {
        this.starData = default(MilkyWayShowGalaxy);
    }

    // The cluster after the given one, going round the clusters held.
    public int NextClusterIndex(int index)
    {
        int count = (this.clusterContainer != null) ? this.clusterContainer.cCursor : 0;
        if (count <= 0)
        {
            return 0;
        }
        return (index + 1 < 0) ? 0 : (index + 1) % count;
    }

    // The position of the cluster at that fraction of the clusters held; the given position while there is none.
    public VectorLF3 GetNextVirtualClusterPos(VectorLF3 pos, double fraction)
    {
        ClusterContainer container = this.clusterContainer;
        if (container == null || container.clusterPool == null || container.cCursor <= 0)
        {
            return pos;
        }
        int count = System.Math.Min(container.cCursor, container.clusterPool.Length);
        if (count <= 0)
        {
            return pos;
        }
        int index = (int)System.Math.Floor(fraction * (double)count);
        index = System.Math.Max(0, System.Math.Min(count - 1, index));
        return container.clusterPool[index].pos;
    }
}
