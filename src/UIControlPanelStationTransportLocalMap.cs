/*
 * Lays out the other stations of a planet around a center station. Calculate resets the cursor,
 * scans the planet's transport pool and reuses or appends one StationData per other station,
 * recording its distance and bearing. It then scales every radius so the farthest station sits at
 * 252, and trims entries past the cursor. Reset keeps the list for reuse, while Free empties it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIControlPanelStationTransportLocalMap
{
    public List<StationData> stationDatas;

    public int stationCursor;

    public const int OUTER_CIRCLE_RADIUS = 252;

    public void Reset()
    {
        stationDatas ??= new List<StationData>();
        stationCursor = 0;
    }

    public void Free()
    {
        stationDatas?.Clear();
        stationCursor = 0;
    }

    // The other stations of the center station's planet, by distance: each placed round the center at its bearing,
    // the farthest on the outer circle.
    public void Calculate(GameData gameData, PlanetFactory factory, StationComponent centerStation)
    {
        Reset();
        Vector3 centerPos = factory.entityPool[centerStation.entityId].pos;
        float maxDistance = 0f;
        StationComponent[] pool = factory.transport.stationPool;
        for (int i = 1; i < factory.transport.stationCursor; i++)
        {
            // Skips empty or freed slots (id not equal to index) and the center station itself.
            if (pool[i] == null || pool[i].id != i || pool[i] == centerStation)
            {
                continue;
            }
            StationData stationData;
            // Entries from an earlier calculation are reused before new ones are appended.
            if (stationCursor < stationDatas.Count)
            {
                stationData = stationDatas[stationCursor];
            }
            else
            {
                stationDatas.Add(stationData = new StationData());
            }
            stationCursor++;
            Vector3 offset = factory.entityPool[pool[i].entityId].pos - centerPos;
            stationData.stationId = i;
            // Each entry keeps its drone list but restarts its cursor at 0.
            stationData.droneDatas ??= new List<DroneData>();
            stationData.droneCursor = 0;
            stationData.distance = offset.magnitude;
            // The bearing uses only the x and z offsets; height is ignored.
            stationData.angle = Mathf.Atan2(offset.z, offset.x) * Mathf.Rad2Deg;
            maxDistance = Mathf.Max(maxDistance, stationData.distance);
        }
        for (int i = 0; i < stationCursor; i++)
        {
            StationData stationData = stationDatas[i];
            // For example, with the farthest station at 200 a station at 50 gets 252 × 50 / 200 =
            // 63. When every distance is 0, each radius is 0.
            stationData.radius = maxDistance > 0f ? OUTER_CIRCLE_RADIUS * stationData.distance / maxDistance : 0f;
            float rad = stationData.angle * Mathf.Deg2Rad;
            stationData.uiOffset = new Vector2(Mathf.Cos(rad), Mathf.Sin(rad)) * stationData.radius;
        }
        if (stationDatas.Count > stationCursor)
        {
            // Drops entries beyond this calculation's station count.
            stationDatas.RemoveRange(stationCursor, stationDatas.Count - stationCursor);
        }
    }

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
