/*
 * Holds the state and scene references for a station route panel. That covers the station being
 * edited, lists of route rows and search rows with their active counts, an add-route mode flag, a
 * route mode value and a list of ids to add. It also keeps references to the search input, the
 * scroll areas and the buttons. The class declares fields but no methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStationRoutePanel : ManualBehaviour
{
    [SerializeField]
    public Text titleText;
    [SerializeField]
    public Text sameNameCountText;
    [SerializeField]
    public RectTransform addRouteEntryRt;
    [SerializeField]
    public RectTransform addRouteBtnRt;
    [SerializeField]
    public RectTransform searchDropDownRt;
    [SerializeField]
    public GameObject sameNameGroupGo;
    [SerializeField]
    public GameObject noMatchedStationTipGo;
    [SerializeField]
    public InputField searchNameInputField;
    [SerializeField]
    public UIButton addRouteTopBtn;
    [SerializeField]
    public UIButton addRouteBtn;
    [SerializeField]
    public UIButton addRouteConfirmBtn;
    [SerializeField]
    public UIButton closeBtn;
    /// <summary>
    /// Prefab for route rows. Each UIStationRouteEntry links back to a panel through its
    /// stationRoutePanel field.
    /// </summary>
    [SerializeField]
    public UIStationRouteEntry entryPrefab;
    /// <summary>
    /// Prefab for search rows. Each UIStationRouteSearchEntry links back to a panel through its
    /// routePanel field.
    /// </summary>
    [SerializeField]
    public UIStationRouteSearchEntry searchEntryPrefab;
    [SerializeField]
    public RectTransform scrollContentRect;
    [SerializeField]
    public RectTransform scrollVbarRect;
    [SerializeField]
    public RectTransform scrollViewportRect;
    [SerializeField]
    public ScrollRect scrollRect;
    [SerializeField]
    public RectTransform searchScrollContentRect;
    [SerializeField]
    public RectTransform searchScrollVbarRect;
    [SerializeField]
    public RectTransform searchScrollViewportRect;
    [SerializeField]
    public Material textMat;
    [SerializeField]
    public bool closeOnClickOutSide;
    public List<UIStationRouteSearchEntry> searchEntries;
    public List<UIStationRouteEntry> entries;
    public List<int> addGids;
    public GameData gameData;
    public GalacticTransport galacticTransport;
    public StationComponent station;
    public int _routeMode;
    public bool addRouteMode;
    public int activeEntryCount;
    public int activeSearchEntryCount;
}
