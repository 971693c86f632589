/*
 * Holds Inspector fields for station-to-station and astro-to-astro route operations, GUI toggles,
 * remote pair data, and an editable group mask and priority. Header captions group these fields.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestLogisticShipRoute : MonoBehaviour
{
    [Header("OP")]
    public int opIndex;
    public bool addRoute;
    public bool removeRoute;
    public int viewStationGid;

    [Header("GUISetting")]
    public bool openGUI = true;
    public bool showRoutes = false;

    [Header("(0)Station2Station")]
    public int gid0;
    public int gid1;

    [Header("(1)Astro2Astro")]
    public bool isBan;
    public int itemId;
    public int astroId0;
    public int astroId1;
    public int localPlanetId;

    [Header("StationInfo")]
    public SupplyDemandPair[] remotePairs;
    public int[] remotePairOffsets;

    [Header("CanEdit")]
    public long remoteGroupMask;
    public ERemoteRoutePriority routePriority = ERemoteRoutePriority.UpOnlyUrgent;

    public int 星际物流运输站数量;
    public int lastViewStationGid;
}
