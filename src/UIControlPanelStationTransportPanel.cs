/*
 * Drives the station transport panel of the control panel window: it holds the center station, its
 * factory and the game data, and draws either a remote map of astros linked by ship docks or a
 * local map of stations. SetData stores the three objects and resets both map calculators. Each
 * update runs the same three steps as Refresh: show the group for the current mode, recalculate
 * that mode's map and fill pooled child UIs from it, then ask the owning window to refresh its
 * hover state. Child UIs are instantiated on demand and kept in lists that line up index by index
 * with the map's entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIControlPanelStationTransportPanel : ManualBehaviour
{
  public StationComponent station;
  public PlanetFactory factory;
  public GameData gameData;
  public UIControlPanelStationTransportRemoteMap remoteMap;
  public UIControlPanelStationTransportLocalMap localMap;
  [SerializeField] public UIControlPanelWindow controlPanel;
  [SerializeField] public RectTransform localGroupRt;
  [SerializeField] public RectTransform remoteGroupRt;
  [SerializeField] public RectTransform localCenterStationRt;
  [SerializeField] public RectTransform remoteCenterStationRt;
  [SerializeField] public UIControlPanelStationTransportAstro astroPrefab;
  [SerializeField] public UIControlPanelStationTransportRoute routePrefab;
  [SerializeField] public UIControlPanelStationTransportLocalStation localStationPrefab;
  [SerializeField] public UIControlPanelStationTransportDrone dronePrefab;
  [SerializeField] public UIButton localMapBtn;
  [SerializeField] public UIButton remoteMapBtn;
  [SerializeField] public UIButton followCameraBtn;
  [SerializeField] public GameObject localGroupGo;
  [SerializeField] public GameObject remoteGroupGo;
  [SerializeField] public RectTransform astroInfoRt;
  [SerializeField] public Text astroNameText;
  [SerializeField] public Text astroDistanceText;
  [SerializeField] public RectTransform remoteRouteInfoRt;
  [SerializeField] public Image remoteRouteItemIcon;
  [SerializeField] public Text remoteDetailText;
  [SerializeField] public Text remoteStateText;
  [SerializeField] public Text remoteCurrentDistText;
  [SerializeField] public Text remoteEtaText;
  [SerializeField] public RectTransform localRouteInfoRt;
  [SerializeField] public Image localItemIconPrefab;
  [SerializeField] public Image localStationTypeIcon;
  [SerializeField] public Text localDistLabel;
  [SerializeField] public Text localEtaLabel;
  [SerializeField] public Text localDistText;
  [SerializeField] public Text localEtaText;
  
  public List<int> itemIds;
  public List<Image> itemIcons;
  /// <summary>
  /// These are pools of instantiated child UIs. In RefreshMap, index j in astroUIs and routeUIs
  /// serves astro entry j of the remote map, and stationUIs serves local station entry j.
  /// </summary>
  public List<UIControlPanelStationTransportAstro> astroUIs;
  public List<UIControlPanelStationTransportRoute> routeUIs;
  public List<UIControlPanelStationTransportLocalStation> stationUIs;
  public List<UIControlPanelStationTransportDrone> droneUIs;

  /// <summary>
  /// Selects which map is drawn. isLocal is its negation, so exactly one of the two groups is
  /// active after RefreshMapButton.
  /// </summary>
  public bool isRemoteMap;
  public bool isFollowCameraMode;

  public bool isLocal => !isRemoteMap;

  public float astroNameTextWidthLimit;

  /// <summary>
  /// The lists and both map calculators are allocated once. Later frees only clear them, so they
  /// are reused across opens.
  /// </summary>
  public override void _OnCreate()
  {
    astroUIs = new List<UIControlPanelStationTransportAstro>();
    routeUIs = new List<UIControlPanelStationTransportRoute>();
    stationUIs = new List<UIControlPanelStationTransportLocalStation>();
    droneUIs = new List<UIControlPanelStationTransportDrone>();
    remoteMap = new UIControlPanelStationTransportRemoteMap();
    localMap = new UIControlPanelStationTransportLocalMap();
    itemIds = new List<int>();
    itemIcons = new List<Image>();
  }

  public override void _OnDestroy()
  {
    remoteMap = null;
    localMap = null;
  }

  public override bool _OnInit()
  {
    return true;
  }

  /// <summary>
  /// Destroys the astro, route and local station objects and empties their lists, so the next
  /// RefreshMap instantiates fresh children. The map calculators drop their pooled entries too.
  /// </summary>
  public override void _OnFree()
  {
    for (int i = 0; i < astroUIs.Count; i++) {
      Destroy(astroUIs[i].gameObject);
    }
    for (int i = 0; i < routeUIs.Count; i++) {
      Destroy(routeUIs[i].gameObject);
    }
    for (int i = 0; i < stationUIs.Count; i++) {
      Destroy(stationUIs[i].gameObject);
    }
    astroUIs.Clear();
    routeUIs.Clear();
    stationUIs.Clear();
    remoteMap.Free();
    localMap.Free();
    itemIds.Clear();
  }

  public override void _OnRegEvent()
  {
    localMapBtn.onClick += OnMapButtonClick;
    remoteMapBtn.onClick += OnMapButtonClick;
    followCameraBtn.onClick += OnFollowCameraButton;
  }

  public override void _OnUnregEvent()
  {
    localMapBtn.onClick -= OnMapButtonClick;
    remoteMapBtn.onClick -= OnMapButtonClick;
    followCameraBtn.onClick -= OnFollowCameraButton;
  }

  public override void _OnOpen()
  {
    Refresh();
  }

  /// <summary>
  /// Closing tears the panel down through _Free, so reopening rebuilds the children from current
  /// data in Refresh.
  /// </summary>
  public override void _OnClose()
  {
    _Free();
  }

  /// <summary>
  /// The maps are recalculated every frame, so dock changes made while the panel is open show
  /// without another SetData call.
  /// </summary>
  public override void _OnUpdate()
  {
    RefreshMapButton();
    RefreshMap();
    RefreshHover();
  }

  /// <summary>
  /// All three arguments must be non-null. Resetting both maps zeroes their cursors before they are
  /// recalculated; the refresh is skipped while the panel is inactive and happens on open instead.
  /// </summary>
  public void SetData(GameData _gameData, PlanetFactory _factory, StationComponent _station)
  {
    Assert.NotNull(_gameData);
    Assert.NotNull(_factory);
    Assert.NotNull(_station);

    gameData = _gameData;
    factory = _factory;
    station = _station;
    remoteMap.Reset(); 
    localMap.Reset();

    OnDataChange();
  }

  public void OnDataChange()
  {
    if (!active) {
      return;
    }
    Refresh();
  }

  public void Refresh()
  {
    RefreshMapButton();
    RefreshMap();
    RefreshHover();
  }

  public void RefreshMapButton()
  {
    localMapBtn.highlighted = isLocal;
    remoteMapBtn.highlighted = isRemoteMap;

    localGroupGo.SetActive(isLocal);
    remoteGroupGo.SetActive(isRemoteMap);
  }

  /// <summary>
  /// In remote mode, only the first astroCursor entries are live after Calculate. UI j is reused
  /// when it exists and otherwise instantiated under remoteCenterStationRt, and astro UIs past the
  /// cursor are closed. Example: 3 live astros with 5 pooled astro UIs opens UIs 0 to 2 and closes
  /// 3 and 4.
  /// </summary>
  public void RefreshMap()
  {
    if (isRemoteMap) {
      remoteMap.Calculate(gameData, station);
      for (int j = 0; j < remoteMap.astroCursor; j ++) {
        var astroData = remoteMap.astroDatas[j];
        UIControlPanelStationTransportAstro uiAstro;
        if (j < astroUIs.Count) {
          uiAstro = astroUIs[j];
        } else {
          astroUIs.Add(uiAstro = Instantiate(astroPrefab, remoteCenterStationRt));
        }
        UIControlPanelStationTransportRoute uiRoute;
        if (j < routeUIs.Count) {
          uiRoute = routeUIs[j];
        }
        else {
          routeUIs.Add(uiRoute = Instantiate(routePrefab, remoteCenterStationRt));
        }
        uiAstro.SetData(astroData, station);
        // The route gets no station data, plus the first ship entry of the astro's first station
        // when it has station entries. With null station data, the route draws at radius 0 and
        // eases toward angle 0.
        uiRoute.SetData(null, astroData.stationDatas.Count > 0 ? astroData.stationDatas[0].shipDatas[0] : null, station);
        uiAstro._Open();
      }
      for (int j = remoteMap.astroCursor; j < astroUIs.Count; j++) {
        astroUIs[j]._Close();
      }
    }
    else {
      // Local mode fills one pooled station UI per station entry of the local map, instantiating
      // under localCenterStationRt as needed.
      localMap.Calculate(gameData, factory, station);
      for (int j = 0; j < localMap.stationDatas.Count; j++) {
        var stationData = localMap.stationDatas[j];
        UIControlPanelStationTransportLocalStation uiStation;
        if (j < stationUIs.Count) {
          uiStation = stationUIs[j];
        } else {
          stationUIs.Add(uiStation = Instantiate(localStationPrefab, localCenterStationRt));
        }
        uiStation.SetData(stationData);
        uiStation._Open();
      }
    }
  }

  public void RefreshHover()
  {
    if (controlPanel != null) {
      controlPanel.RefreshHover();
    }
  }

  /// <summary>
  /// Sets each child's order to its index plus one when the checked cursor equals the station entry
  /// count, and to 0 otherwise. Remote mode checks each astro's own cursor; local mode checks the
  /// local map's single cursor, so every station gets the same result. Example: the astro at index
  /// 2 whose cursor equals its count gets order 3. The UIs must already exist for every entry, as
  /// RefreshMap ensures.
  /// </summary>
  public void ViewToStation()
  {
    if (isRemoteMap) {
      for (int i = 0; i < remoteMap.astroCursor; i++) {
        var astroData = remoteMap.astroDatas[i];
        var astroUI = astroUIs[i];
        bool selected = astroData.stationCursor == astroData.stationDatas.Count;
        astroUI.order = selected ? i + 1 : 0;
      }
    } else {
      for (int i = 0; i < localMap.stationDatas.Count; i++) {
        var stationData = localMap.stationDatas[i];
        var uiStation = stationUIs[i];
        bool selected = localMap.stationCursor == localMap.stationDatas.Count;
        uiStation.order = selected ? i + 1 : 0;
      }
    }
  }

  /// <summary>
  /// Both map buttons share this handler and ignore data, so clicking either one flips the mode,
  /// even the one already highlighted.
  /// </summary>
  public void OnMapButtonClick(int data)
  {
    isRemoteMap = !isRemoteMap;
    Refresh();
  }

  public void OnFollowCameraButton(int data)
  {
    isFollowCameraMode = !isFollowCameraMode;
    GameCamera.FollowSelectObj(null, true);
  }
}
