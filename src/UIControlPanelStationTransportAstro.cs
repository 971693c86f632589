using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelStationTransportAstro : ManualBehaviour
{
    public UIControlPanelStationTransportRemoteMap.AstroData astroData;

    [SerializeField]
    public UIControlPanelStationTransportPanel parentPanel;

    [SerializeField]
    public RectTransform rt;

    [SerializeField]
    public RawImage astroImage;

    public Material astroRendererMat;

    public StationComponent centerStation;

    // Its place in the drawing order (0: not selected).
    public int order;

    // The astro placed at its angle and radius round the center station.
    public void SetData(UIControlPanelStationTransportRemoteMap.AstroData _astroData, StationComponent _centerStation)
    {
        astroData = _astroData;
        centerStation = _centerStation;
        float rad = astroData.angle * Mathf.Deg2Rad;
        rt.anchoredPosition = new Vector2(Mathf.Cos(rad), Mathf.Sin(rad)) * astroData.radius;
    }
}
