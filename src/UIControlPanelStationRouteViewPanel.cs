/*
 * Finds the stations whose storage slots pair with the inspected station's slots by item, with one
 * side supplying and the other demanding, then sorts these routes and shows one entry for each.
 * SetData stores the factory and station, then DetermineRouteResults scans the planet's transport
 * pool, and for an interstellar station also the galactic pool, passing each candidate to
 * AddRouteResult. RefreshEntries then fills the entries from routeResults. It reads both
 * routeResults and routeResultCounts, so it must run after they are rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StationRouteResultComparer : IComparer<StationRouteResult>
{
    /// <summary>
    /// Assigned the inspected station's planet id right before routeResults is sorted with this
    /// comparer.
    /// </summary>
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

    /// <summary>
    /// Cleared and refilled on each determination; index i here matches resultEntries[i] after
    /// RefreshEntries.
    /// </summary>
    public List<StationRouteResult> routeResults;

    public List<int> resultPositions;

    /// <summary>
    /// One counter per route type below Max, reallocated (all zero) on every determination.
    /// </summary>
    public int[] routeResultCounts;

    public int kPrefabHeight;

    /// <summary>
    /// Grows one entry at a time and never shrinks; entries past the route count are hidden and
    /// marked not in use.
    /// </summary>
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

    // The routes of the inspected station, listed when the route tab opens.
    public void SetData(PlanetFactory factory, StationComponent station)
    {
        inspectorFactory = factory;
        inspectorStation = station;
        // Decides whether DetermineRouteResults also scans the galactic pool.
        isRemoteRoute = station.isStellar;
        DetermineRouteResults();
        // Must follow DetermineRouteResults, since it reads the freshly built results and counts.
        RefreshEntries();
    }

    // A route joins the station to a station of its planet (local logic) or, for an interstellar station, to an
    // interstellar station of another planet (remote logic) where one supplies an item that the other demands; the
    // inspected station's slots so paired make the mask. The routes follow the comparer.
    public void DetermineRouteResults()
    {
        routeResults ??= new List<StationRouteResult>();
        routeResults.Clear();
        // A fresh array keeps counts from a previously inspected station from carrying over.
        routeResultCounts = new int[(int)EUIControlPanelRouteType.Max];
        Vector3 pos = inspectorFactory.entityPool[inspectorStation.entityId].pos;
        PlanetTransport transport = inspectorFactory.transport;
        // Slot 0 is skipped, and a slot counts only when it is non-null and its id equals its
        // index.
        for (int i = 1; i < transport.stationCursor; i++)
        {
            StationComponent other = transport.stationPool[i];
            if (other != null && other.id == i)
            {
                // Local routes use the squared distance between entity positions. The inspected
                // station also reaches this call and is rejected inside AddRouteResult.
                AddRouteResult(other, false, (inspectorFactory.entityPool[other.entityId].pos - pos).sqrMagnitude);
            }
        }
        if (isRemoteRoute)
        {
            GalacticTransport galacticTransport = inspectorFactory.gameData.galacticTransport;
            VectorLF3 uPos = inspectorFactory.planet.uPosition;
            for (int i = 1; i < galacticTransport.stationCursor; i++)
            {
                StationComponent other = galacticTransport.stationPool[i];
                // Stations on the inspected planet are left to the local scan, so each one is
                // checked with local logic only.
                if (other != null && other.planetId != inspectorStation.planetId)
                {
                    // The distance is planet to planet, so every station on one planet gets the
                    // same value; for example, planets 3 units apart give 9.
                    double distance = (inspectorFactory.gameData.galaxy.PlanetById(other.planetId).uPosition - uPos).magnitude;
                    AddRouteResult(other, true, distance * distance);
                }
            }
        }
        // Created once and reused across determinations.
        stationRouteResultComparer ??= new StationRouteResultComparer();
        stationRouteResultComparer.inspectorPlanetId = inspectorStation.planetId;
        routeResults.Sort(stationRouteResultComparer);
    }

    /// <summary>
    /// Adds a route only when at least one slot pairs; distanceSqr is stored as given.
    /// </summary>
    public void AddRouteResult(StationComponent other, bool remote, double distanceSqr)
    {
        // Compared by reference, so the inspected station never routes to itself.
        if (other == inspectorStation)
        {
            return;
        }
        // Bit i marks slot i of the inspected station as paired with any slot of the other
        // station. For example, if slots 0 and 2 pair, the mask is 1 | 4 = 5.
        int mask = 0;
        for (int i = 0; i < inspectorStation.storage.Length; i++)
        {
            StationStore store = inspectorStation.storage[i];
            ELogisticStorage logic = remote ? store.remoteLogic : store.localLogic;
            foreach (StationStore otherStore in other.storage)
            {
                ELogisticStorage otherLogic = remote ? otherStore.remoteLogic : otherStore.localLogic;
                // Empty slots (itemId 0) never pair. Supply with supply, demand with demand, or
                // any other logic value gives no bit.
                if (store.itemId > 0 && otherStore.itemId == store.itemId && ((logic == ELogisticStorage.Supply && otherLogic == ELogisticStorage.Demand) || (logic == ELogisticStorage.Demand && otherLogic == ELogisticStorage.Supply)))
                {
                    mask |= 1 << i;
                }
            }
        }
        // With no paired slot there is no route.
        if (mask == 0)
        {
            return;
        }
        // targetId is the galactic id for remote routes, but stationId is always the planet-pool
        // id, which RefreshEntries uses to index the target planet's transport pool.
        routeResults.Add(new StationRouteResult
        {
            targetId = remote ? other.gid : other.id,
            pairStorageIndexMask = mask,
            planetId = other.planetId,
            routeType = EUIControlPanelRouteType.Normal,
            stationId = other.id,
            distanceToInspectorStationSqr = distanceSqr
        });
        // Every route is typed Normal here, so only that counter grows.
        routeResultCounts[(int)EUIControlPanelRouteType.Normal]++;
    }

    // One entry per route, in the normal routes' list: the station at the other end, its name and its planet.
    public void RefreshEntries()
    {
        resultEntries ??= new List<UIControlPanelStationRouteEntry>();
        for (int i = 0; i < routeResults.Count; i++)
        {
            // When the loop reaches the pool's size, one new entry is instantiated under the
            // normal list's content.
            if (i == resultEntries.Count)
            {
                UIControlPanelStationRouteEntry created = Instantiate(routeEntryPrefab, normalContentRect);
                created.masterViewPanel = this;
                resultEntries.Add(created);
            }
            UIControlPanelStationRouteEntry entry = resultEntries[i];
            StationRouteResult result = routeResults[i];
            entry.routeResult = result;
            entry.resultIndex = i;
            entry.inUse = true;
            entry.gameData = inspectorFactory.gameData;
            // The planet comes from the route's planetId, then the station from that planet's own
            // transport pool via stationId.
            entry.planet = entry.gameData.galaxy.PlanetById(result.planetId);
            entry.factory = entry.planet.factory;
            entry.station = entry.factory.transport.stationPool[result.stationId];
            entry.planetNameText.text = entry.planet.displayName;
            // A null station name shows as empty text.
            entry.stationNameText.text = entry.station.name ?? "";
            entry.gameObject.SetActive(true);
        }
        // Leftover entries from a longer earlier list are hidden but kept for reuse.
        for (int i = routeResults.Count; i < resultEntries.Count; i++)
        {
            resultEntries[i].inUse = false;
            resultEntries[i].gameObject.SetActive(false);
        }
        // Only the normal count is shown, matching the only type AddRouteResult assigns.
        normalRouteAmountText.text = routeResultCounts[(int)EUIControlPanelRouteType.Normal].ToString();
    }
}
