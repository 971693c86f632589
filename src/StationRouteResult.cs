/*
 * Plain value record of one route result: target, station and planet ids, route type, storage mask
 * and squared distance.
 */
using CommonAPI;
using UnityEngine;
using System.Runtime.CompilerServices;

public struct StationRouteResult
{
    public int targetId;
    public int pairStorageIndexMask;
    public int planetId;
    public EUIControlPanelRouteType routeType;
    public int stationId;
    public double distanceToInspectorStationSqr;
}
