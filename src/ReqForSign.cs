/*
 * Serializable request bodies, each derived from ReqBase: a sign number; a cluster player list
 * query by user, seed key, platform and page; a highlight query by user; and a full save of the
 * user's name, capacity, seed key and Dyson sphere totals.
 */
using System;

[Serializable]
public class ReqForSign : ReqBase
{
    // Fields
    public long signNumber;
}

[Serializable]
public class ReqGetClusterPlayerList : ReqBase
{
    // Fields
    public ulong userId;

    public long seedKey;

    public int platform;

    public int pageNum;
}

[Serializable]
public class ReqGetHighlightClusterData : ReqBase
{
    // Fields
    public ulong userId;
}

[Serializable]
public class ReqSaveUserData : ReqBase
{
    // Fields
    public string userName;

    public int platform;

    public ulong generatingCapacity;

    public long seedKey;

    public ulong userId;

    public long totalItemSailProduct;

    public long totalSailOnSwarm;

    public long totalStructureOnLayer;

    public long totalFrameOnLayer;

    public long totalNodeOnLayer;

    public long totalCellOnLayer;

    public long totalSailLaunchToDysonSphere;

    public int dysonSphereCount;
}
