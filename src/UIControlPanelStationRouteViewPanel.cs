using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StationRouteResultComparer : IComparer<StationRouteResult>
{
    public int inspectorPlanetId;
}

public class UIControlPanelStationRouteViewPanel : ManualBehaviour
{
    [SerializeField]
    public UIControlPanelWindow masterWindow;

    [SerializeField]
    public RectTransform rectTransform;

    [SerializeField]
    public UIControlPanelStationRouteEntry routeEntryPrefab;

    [SerializeField]
    public RectTransform s2sRect;

    [SerializeField]
    public RectTransform s2sScrollViewRect;

    [SerializeField]
    public RectTransform s2sContentRect;

    [SerializeField]
    public UIButton s2sExpandButton;

    [SerializeField]
    public Text s2sExpandText;

    [SerializeField]
    public Text s2sRouteAmountText;

    [SerializeField]
    public RectTransform a2aRect;

    [SerializeField]
    public RectTransform a2aScrollViewRect;

    [SerializeField]
    public RectTransform a2aContentRect;

    [SerializeField]
    public UIButton a2aExpandButton;

    [SerializeField]
    public Text a2aExpandText;

    [SerializeField]
    public Text a2aRouteAmountText;

    [SerializeField]
    public RectTransform groupRect;

    [SerializeField]
    public RectTransform groupScrollViewRect;

    [SerializeField]
    public RectTransform groupContentRect;

    [SerializeField]
    public UIButton groupExpandButton;

    [SerializeField]
    public Text groupExpandText;

    [SerializeField]
    public Text groupRouteAmountText;

    [SerializeField]
    public RectTransform normalRect;

    [SerializeField]
    public RectTransform normalScrollViewRect;

    [SerializeField]
    public RectTransform normalContentRect;

    [SerializeField]
    public UIButton normalExpandButton;

    [SerializeField]
    public Text normalExpandText;

    [SerializeField]
    public Text normalRouteAmountText;

    [SerializeField]
    public UIControlPanelStationRouteStorage routeStoragePrefab;

    public StationComponent inspectorStation;

    public PlanetFactory inspectorFactory;

    public List<StationRouteResult> routeResults;

    public List<int> resultPositions;

    public int[] routeResultCounts;

    public int kPrefabHeight;

    public List<UIControlPanelStationRouteEntry> resultEntries;

    public List<UIControlPanelStationRouteEntry> routeEntryPool;

    [SerializeField]
    public int entryMaxShowCount;

    public bool[] expandButtonState;

    public bool needDetermineEntryVisible;

    public bool needDetermineRouteResult;

    public int s2sScrollViewportBeginPrev;

    public int a2aScrollViewportBeginPrev;

    public int groupScrollViewportBeginPrev;

    public int normalScrollViewportBeginPrev;

    public StationRouteResultComparer stationRouteResultComparer;

    public bool isRemoteRoute;
}
