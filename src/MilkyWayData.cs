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
}
