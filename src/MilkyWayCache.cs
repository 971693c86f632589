/// <summary>
/// Pools of cluster players and of the player's own entries, each with a cursor and capacity, plus
/// an index array named for recycling.
/// </summary>
public class MilkyWayCache
{
    public ClusterPlayerData[] clusterPlayers;
    public int cpCursor;
    public int cpCapacity;
    public int[] cpRecycle;
    public int cpRecycleCursor;
    public const int MAX_CLUSTER_PLAYER_NUM = 10;
    public ClusterPlayerData[] selfDatas;
    public int sCursor;
    public int sCapacity;
}
