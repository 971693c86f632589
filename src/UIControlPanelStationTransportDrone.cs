/*
 * Holds local-map station data, an index, its parent panel and its RectTransform, with no
 * behavior.
 */
using UnityEngine;

public class UIControlPanelStationTransportDrone : MonoBehaviour
{
    public UIControlPanelStationTransportLocalMap.StationData stationData;

    public int droneIndex;

    [SerializeField]
    public UIControlPanelStationTransportPanel parentPanel;

    [SerializeField]
    public RectTransform rt;
}
