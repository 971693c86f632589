/*
 * Lists the logistics routes of one world as a scrolling column of route entries, with an
 * add-route row and button placed after the last visible entry. astroId names the world being
 * shown. entries and activeEntryCount drive the layout in RefreshEntries, and Refresh passes a
 * redraw to every entry. The add-route flow uses a combo box whose items carry astro ids as
 * strings. Picking one sets selectAstroId, and SetSelectAstro creates entries for matching
 * transport ids and renames combo items for worlds already linked by paired stations. Closing the
 * panel always leaves add-route mode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class UIAstroLogisticRoutePanel : ManualBehaviour
{
    [SerializeField]
    public UIAstroLogisticRouteEntry entryPrefab;

    [SerializeField]
    public RectTransform addRouteEntryRt;

    [SerializeField]
    public RectTransform addRouteBtnRt;

    [SerializeField]
    public UIComboBox addRouteComboBox;

    [SerializeField]
    public UIButton addRouteTopBtn;

    [SerializeField]
    public UIButton addRouteBtn;

    [SerializeField]
    public Text warningText;

    [SerializeField]
    public RectTransform scrollContentRect;

    [SerializeField]
    public RectTransform scrollVbarRect;

    [SerializeField]
    public RectTransform scrollViewportRect;

    [SerializeField]
    public RectTransform scrollViewRect;

    [SerializeField]
    public ScrollRect scrollRect;

    /// <summary>
    /// Created in _OnCreate and emptied in _OnFree together with entries.
    /// </summary>
    public Dictionary<long, int> entryDictionary;

    public List<UIAstroLogisticRouteEntry> entries;

    /// <summary>
    /// Number of entries counted in the layout. RefreshEntries sizes the scroll content from this
    /// value, not from entries.Count.
    /// </summary>
    public int activeEntryCount;

    public GameData gameData;

    public GalacticTransport galacticTransport;

    public AstroData[] astroData;

    /// <summary>
    /// The world whose routes are shown. The sorters and the station scan in OnItemPickerReturn
    /// compare against it.
    /// </summary>
    public int astroId;

    public bool addRouteMode;

    public int selectAstroId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        entryDictionary = new Dictionary<long, int>();
        // Pre-sized for 512 entries so that adding rows does not regrow the list.
        entries = new List<UIAstroLogisticRouteEntry>(512);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        // Reads the game references from UIRoot. UIPlanetDetail._OnInit also assigns these fields
        // directly from GameMain.data.
        gameData = UIRoot.instance.uiGame.gameData;
        galacticTransport = UIRoot.instance.uiGame.galacticTransport;
        astroData = gameData.galaxy.astrosFactory;
        astroId = 0;
        addRouteMode = false;
        selectAstroId = 0;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
        // Empties the bookkeeping, then lays the panel out as if there were no entries: content
        // height 8 and the add-route row at its default spot.
        entryDictionary.Clear();
        entries.Clear();
        activeEntryCount = 0;
        RefreshEntries();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        CloseAddRouteMode();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        foreach (var entry in entries)
        {
            entry.Refresh();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshEntries()
    {
        // Each entry takes 64 units of height, plus 8 of padding. For example, 3 entries give a
        // height of 200 and a y position of 1 - 96 = -95.
        scrollContentRect.sizeDelta = new Vector2(0f, activeEntryCount * 64 + 8);
        scrollContentRect.anchoredPosition3D = new Vector3(100.5f, 1f - activeEntryCount * 32, 0f);
        // Scrolling is enabled only when the content is taller than the view. The rect sizes are
        // read right after sizeDelta is set.
        scrollRect.enabled = scrollContentRect.rect.height > scrollViewRect.rect.height;
        UIAstroLogisticRouteEntry lastEntry = null;
        // Finds the last entry whose own object is active, in list order, so the add-route
        // controls follow the list's order rather than on-screen positions.
        foreach (var entry in entries)
        {
            if (entry.gameObject.activeSelf)
            {
                lastEntry = entry;
            }
        }
        if (lastEntry != null)
        {
            var lastPos = lastEntry.rt.anchoredPosition3D;
            // The add-route row goes below the last entry by 64 minus its extra height. With the
            // item group showing (45) it sits 109 below; with it hidden (-60) it sits only 4
            // below. The button sits 128 to the right, at the entry's own height.
            addRouteEntryRt.anchoredPosition3D = new Vector3(lastPos.x, lastPos.y + -lastEntry.CalculateExtraHeight() - 64f, 0f);
            addRouteBtnRt.anchoredPosition3D = new Vector3(lastPos.x + 128f, lastPos.y, 0f);
        }
        else
        {
            // With no active entry, both controls return to fixed positions at the top.
            addRouteEntryRt.anchoredPosition3D = new Vector3(1.5f, -4f, 0f);
            addRouteBtnRt.anchoredPosition3D = new Vector3(128f, -4f, 0f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int SortEntries(UIAstroLogisticRouteEntry lhs, UIAstroLogisticRouteEntry rhs)
    {
        int leftAstroId;
        int rightAstroId;
        // Null entries sort after all others, and two nulls compare as equal.
        if (lhs == null)
        {
            return rhs == null ? 0 : 1;
        }
        if (rhs == null)
        {
            return -1;
        }
        leftAstroId = lhs.thisAstroId;
        rightAstroId = rhs.thisAstroId;
        // Entries whose thisAstroId is the shown world come first. Otherwise the one whose
        // thisAstroId is nearer to astroId by CalcRopDistance wins, and exact ties fall back to
        // ascending otherAstroId. Two entries both on the shown world get equal distances, so they
        // are ordered by otherAstroId.
        if (leftAstroId == astroId && rightAstroId != astroId)
        {
            return -1;
        }
        if (leftAstroId != astroId && rightAstroId == astroId)
        {
            return 1;
        }
        double distanceLeft = galacticTransport.CalcRopDistance(leftAstroId, astroId);
        double distanceRight = galacticTransport.CalcRopDistance(rightAstroId, astroId);
        if (distanceLeft < distanceRight)
        {
            return -1;
        }
        if (distanceRight < distanceLeft)
        {
            return 1;
        }
        return lhs.otherAstroId - rhs.otherAstroId;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int SortAstroDistances(int lhs, int rhs)
    {
        // The arguments are indices into entries, not astro ids. The result is -1, 0 or 1,
        // comparing each entry's otherAstroId distance from astroId, nearest first.
        int otherAstroIdLeft = entries[lhs].otherAstroId;
        int otherAstroIdRight = entries[rhs].otherAstroId;
        double distanceLeft = galacticTransport.CalcRopDistance(otherAstroIdLeft, astroId);
        double distanceRight = galacticTransport.CalcRopDistance(otherAstroIdRight, astroId);
        if (distanceLeft < distanceRight)
        {
            return -1;
        }
        return Math.Sign(distanceLeft - distanceRight);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddRouteButtonClick(int data)
    {
        // Calls ToggleAddRouteMode only when addRouteMode is false, so a click while it is already
        // true does nothing.
        if (!addRouteMode)
        {
            ToggleAddRouteMode();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnComboBoxItemIndexChanged()
    {
        // Each combo item's itemData must be a string holding an integer astro id; int.Parse
        // throws on anything else.
        UIDynamicListItem listItem = (UIDynamicListItem)addRouteComboBox.comboBox.items[addRouteComboBox.itemIndex];
        string text = (string)listItem.itemData;
        selectAstroId = int.Parse(text);
        OnSelectAstroChange();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSelectAstro(int astroId)
    {
        warningText.text = "";
        // When in add-route mode, calls ToggleAddRouteMode and then BuildAddRouteDatas before the
        // combo items are read.
        if (addRouteMode)
        {
            ToggleAddRouteMode();
            BuildAddRouteDatas();
        }
        UIDynamicListItem item = null;
        // Walks the combo items from last to first. For each transport id equal to the item's
        // astro id, it adds a route from the given world using the direction pair at the same
        // index, so routeDirections needs an entry for every index of transportAstroIds.
        for (int i = addRouteComboBox.items.Count - 1; i >= 0; i--)
        {
            item = (UIDynamicListItem)addRouteComboBox.comboBox.items[i];
            string astroIdStr = (string)item.itemData;
            int stationAstroId = int.Parse(astroIdStr);
            for (int j = 0; j < transportAstroIds.Count; j++)
            {
                if (transportAstroIds[j] == stationAstroId)
                {
                    var directLeftRight = routeDirections[j];
                    AddRouteEntry(astroId, stationAstroId, directLeftRight.Item1, directLeftRight.Item2);
                }
            }
        }
        var gtPool = gameData.galacticTransport.stationPool;
        // Scans the station pool from stationCursor - 1 down to 1 (slot 0 is never used), keeping stations whose planetId
        // is the given world plus one. Here astroId is the parameter, which hides the field of the
        // same name.
        for (int i = gameData.galacticTransport.stationCursor - 1; i > 0; i--)
        {
            StationComponent stationComponent = gtPool[i];
            if (stationComponent.planetId != astroId + 1)
            {
                continue;
            }
            StationComponent otherStaionComponent = stationComponent.otherStationComponent;
            if (otherStaionComponent != null)
            {
                int otherAstroId = otherStaionComponent.planetId - 1;
                // Ids that are nonzero multiples of 100 are remapped through the local star. For
                // example, planetId 301 gives 300, and with localStar.id 2 this becomes 200 + 3 -
                // 1 = 202.
                if (otherAstroId % 100 == 0 && otherAstroId != 0)
                {
                    otherAstroId = gameData.localStar.id * 100 + otherAstroId / 100 - 1;
                }
                // The resulting id is used directly as a combo item index, and that item's name is
                // passed through GetEntryName.
                item = addRouteComboBox.comboBox.items[otherAstroId] as UIDynamicListItem;
                item.itemName = GetEntryName(item.itemName);
            }
        }
        // Stored only after the scan, so the entries and combo names are built before
        // selectAstroId changes.
        this.selectAstroId = astroId;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemPickerReturn(ItemProto selectItem)
    {
        if (selectItem != null)
        {
            UIDynamicListItem item = null;
            for (int i = addRouteComboBox.items.Count - 1; i >= 0; i--)
            {
                item = (UIDynamicListItem)addRouteComboBox.comboBox.items[i];
                string astroIdStr = (string)item.itemData;
                int stationAstroId = int.Parse(astroIdStr);
                // For every combo item that matches a transport id, the add-route data is rebuilt
                // and the combo is reset to its first item, so several matches repeat this work.
                for (int j = 0; j < transportAstroIds.Count; j++)
                {
                    if (transportAstroIds[j] == stationAstroId)
                    {
                        BuildAddRouteDatas();
                        addRouteComboBox.itemIndex = 0;
                    }
                }
            }
            var gtPool = gameData.galacticTransport.stationPool;
            for (int i = gameData.galacticTransport.stationCursor - 1; i > 0; i--)
            {
                StationComponent stationComponent = gtPool[i];
                // Same station scan as in SetSelectAstro, but compared against the field astroId,
                // the world currently shown.
                if (stationComponent.planetId != astroId + 1)
                {
                    continue;
                }
                StationComponent otherStaionComponent = stationComponent.otherStationComponent;
                if (otherStaionComponent != null)
                {
                    int otherAstroId = otherStaionComponent.planetId - 1;
                    if (otherAstroId % 100 == 0 && otherAstroId != 0)
                    {
                        otherAstroId = gameData.localStar.id * 100 + otherAstroId / 100 - 1;
                    }
                    item = addRouteComboBox.comboBox.items[otherAstroId] as UIDynamicListItem;
                    item.itemName = GetEntryName(item.itemName);
                }
            }
        }
    }

    // The astros whose interstellar stations are paired with stations of the shown astro, and for each whether the
    // shown astro's station supplies remotely (Item1) and the other's does (Item2).
    public List<int> transportAstroIds = new List<int>();

    public List<(bool, bool)> routeDirections = new List<(bool, bool)>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ToggleAddRouteMode()
    {
        addRouteMode = !addRouteMode;
        addRouteTopBtn.highlighted = addRouteMode;
        addRouteComboBox.gameObject.SetActive(addRouteMode);
    }

    // The combo holds one item per astro (indexed by astro id, its data the id as a string, named after its planet),
    // and the astros paired with the shown one are gathered from the galaxy's stations.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuildAddRouteDatas()
    {
        addRouteComboBox.items.Clear();
        addRouteComboBox.Items.Clear();
        for (int i = 0; i < astroData.Length; i++)
        {
            PlanetData planet = astroData[i]?.planet;
            string name = (planet != null) ? planet.displayName : "";
            addRouteComboBox.items.Add(new UIDynamicListItem { itemName = name, itemData = i.ToString() });
            addRouteComboBox.Items.Add(name);
        }
        transportAstroIds.Clear();
        routeDirections.Clear();
        StationComponent[] pool = galacticTransport.stationPool;
        for (int i = 1; i < galacticTransport.stationCursor; i++)
        {
            StationComponent station = pool[i];
            if (station == null || station.planetId != astroId || station.otherStationComponent == null)
            {
                continue;
            }
            StationComponent other = station.otherStationComponent;
            if (other.planetId == astroId || transportAstroIds.Contains(other.planetId))
            {
                continue;
            }
            transportAstroIds.Add(other.planetId);
            routeDirections.Add((SuppliesRemotely(station), SuppliesRemotely(other)));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool SuppliesRemotely(StationComponent station)
    {
        foreach (StationStore store in station.storage)
        {
            if (store.itemId > 0 && store.remoteLogic == ELogisticStorage.Supply)
            {
                return true;
            }
        }
        return false;
    }

    // A route entry from this astro to the other, unless the route is listed already.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddRouteEntry(int thisAstroId, int otherAstroId, bool thisSupply, bool otherSupply)
    {
        long key = ((long)thisAstroId << 32) | (uint)otherAstroId;
        if (entryDictionary.ContainsKey(key))
        {
            return;
        }
        UIAstroLogisticRouteEntry entry = Instantiate(entryPrefab, scrollContentRect);
        entry.routePanel = this;
        entry._Create();
        entry._Init();
        entry.thisAstroId = thisAstroId;
        entry.otherAstroId = otherAstroId;
        entry.ApplyAstroDistance();
        entry._Open();
        entry.Refresh();
        entryDictionary[key] = entries.Count;
        entries.Add(entry);
        activeEntryCount++;
        RefreshEntries();
    }

    // The combo's name of an astro already linked by paired stations.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetEntryName(string name)
    {
        return name.StartsWith("> ") ? name : "> " + name;
    }

    // In add-route mode, the astro picked gets a route from the shown astro.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSelectAstroChange()
    {
        if (addRouteMode && selectAstroId > 0 && selectAstroId != astroId)
        {
            AddRouteEntry(astroId, selectAstroId, false, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseAddRouteMode()
    {
        // Unhighlights the top button and hides the combo box along with clearing the flag, so the
        // visuals match addRouteMode.
        addRouteTopBtn.highlighted = false;
        addRouteComboBox.gameObject.SetActive(value: false);
        addRouteMode = false;
    }
}
