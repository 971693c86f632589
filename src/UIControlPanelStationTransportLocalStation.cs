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
}
