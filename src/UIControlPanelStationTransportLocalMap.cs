using System.Collections.Generic;
using UnityEngine;

public class UIControlPanelStationTransportLocalMap
{
    public List<StationData> stationDatas;

    public int stationCursor;

    public const int OUTER_CIRCLE_RADIUS = 252;

    public class StationData
    {
        public int stationId;

        public List<DroneData> droneDatas;

        public int droneCursor;

        public Vector2 uiOffset;

        public float distance;

        public float angle;

        public float radius;
    }

    public class DroneData
    {
        public int indexInCenterStation;

        public float progress;
    }
}
