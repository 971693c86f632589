/// <summary>
/// One player in a cluster: platform, user id, seed key, generation capacity, name and paging
/// fields.
/// </summary>
public struct ClusterPlayerData
{
    public int platform;
    public ulong userId;
    public long seedKey;
    public long genCap;
    public string name;
    public int isAnon;
    public int pageIndex;
}
