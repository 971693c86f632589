/*
 * Places one station marker on the local map and shows it. SetData copies in the StationData and
 * moves the marker to the offset that the map's Calculate worked out, and _Open activates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelStationTransportLocalStation : MonoBehaviour
{
    public UIControlPanelStationTransportLocalMap.StationData stationData;

    [SerializeField]
    public UIControlPanelStationTransportPanel parentPanel;

    [SerializeField]
    public RectTransform rt;

    [SerializeField]
    public Image stationImage;

    [SerializeField]
    public Image lineImage;

    [SerializeField]
    public Color normalColor;

    [SerializeField]
    public Color highlightColor;

    // Its place in the drawing order (0: not selected).
    public int order;

    public void SetData(UIControlPanelStationTransportLocalMap.StationData _stationData)
    {
        stationData = _stationData;
        // uiOffset is filled in by the map's Calculate, so this must follow it.
        rt.anchoredPosition = stationData.uiOffset;
    }

    public void _Open()
    {
        gameObject.SetActive(true);
    }
}
