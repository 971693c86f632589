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
}
