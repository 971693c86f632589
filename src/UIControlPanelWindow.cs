using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The control panel: the planets of the game's factories and the stations and map markers on them that pass its
/// filter, determined anew whenever the filter changes or the window opens.
/// </summary>
public class UIControlPanelWindow : ManualBehaviour
{
	public GameData gameData;

	public ControlPanelFilter filter;

	// The list has to be determined anew before it is shown.
	public bool resultDetermineNeeded;

	// What the list shows: each planet with objects that pass the filter, followed by those objects.
	public List<ControlPanelTarget> results = new List<ControlPanelTarget>();

	// The filter panel, open with the window, and its main tab (EUIControlPanelTabIndices).
	[SerializeField]
	public UIControlPanelFilterPanel filterPanel;

	public int tabIndex;

	// The inspector of a map marker, opened on the marker picked.
	[SerializeField]
	public UIControlPanelMarkerInspector markerInspector;

	// The inspector of a station, opened on the station picked.
	[SerializeField]
	public UIControlPanelStationInspector stationInspector;

	// The route under the pointer in the station inspector's transport map: its center station, the station at its
	// other end (galactic ids) and the ship's index among the center's docks.
	public int hoveringTransportCenterGid;

	public int hoveringTransportRouteStationGid;

	public int hoveringTransportRouteShipIdx;

	// The storage slots' supply and demand states that the list's storage items show.
	public ControlPanelSpeakerField speakerField = new ControlPanelSpeakerField();

	// In global mode the inspectors keep their target when the player leaves its planet.
	public bool global;

	// The rows of the list, one for each result that has a row of its kind, in the order of the results.
	public List<UIControlPanelObjectEntry> entries = new List<UIControlPanelObjectEntry>();

	// The templates of the rows (planets, stations, vein collectors, markers) and the group the rows hang in.
	[SerializeField]
	public UIControlPanelPlanetEntry planetEntryPrefab;

	[SerializeField]
	public UIControlPanelStationEntry stationEntryPrefab;

	[SerializeField]
	public UIControlPanelAdvancedMinerEntry advancedMinerEntryPrefab;

	[SerializeField]
	public UIControlPanelMarkerEntry markerEntryPrefab;

	[SerializeField]
	public RectTransform entryGroup;

	// The rows made so far, by kind; a list takes them again before it makes new ones.
	public List<UIControlPanelPlanetEntry> planetEntryPool = new List<UIControlPanelPlanetEntry>();

	public List<UIControlPanelStationEntry> stationEntryPool = new List<UIControlPanelStationEntry>();

	public List<UIControlPanelAdvancedMinerEntry> advancedMinerEntryPool = new List<UIControlPanelAdvancedMinerEntry>();

	public List<UIControlPanelMarkerEntry> markerEntryPool = new List<UIControlPanelMarkerEntry>();

	// What the rows read through the window: the planet banners' hex texture, the star type colours, the stations'
	// search results by entity id.
	[SerializeField]
	public Texture hexSph10Tex;

	[SerializeField]
	public Color[] starTypeColor = new Color[5];

	public Dictionary<int, HighStats.SearchResult> stationSearchMapping = new Dictionary<int, HighStats.SearchResult>();

	// The planets shown expanded, which the game's preferences keep.
	public HashSet<int> expandedPlanets
	{
		get
		{
			return this.gameData.preferences.uiControlPanelAstroExpands;
		}
	}

	public UIStarmap starmap
	{
		get
		{
			return UIRoot.instance.uiGame.starmap;
		}
	}

	public IconSet iconSet
	{
		get
		{
			return this.starmap.iconSet;
		}
	}

	// A planet row was expanded or collapsed: the list is laid out anew.
	public void OnExpandedPlanetsChanged(int planetId)
	{
		this.resultDetermineNeeded = true;
	}

	// The markers of other planets changed through the inspector (planet id, marker id), to be written when the
	// player is on their planet.
	public List<Vector2Int> markerChanges = new List<Vector2Int>();

	// The brush prefabs whose signals stand for marker icons, by brush index; the marker shown from a signal.
	public PrefabDesc[] brushPrefabDescPool = new PrefabDesc[0];

	public bool signalTipNeedReset;

	public int showMarkerFromSignalId;

	public void RecordMarkerChange(int planetId, int markerId)
	{
		Vector2Int change = new Vector2Int(planetId, markerId);
		if (!this.markerChanges.Contains(change))
		{
			this.markerChanges.Add(change);
		}
	}

	// The marker inspector's icon shows the brush's signal.
	public void ShowMarkerFromSignal()
	{
		if (this.showMarkerFromSignalId >= 0 && this.showMarkerFromSignalId < this.brushPrefabDescPool.Length)
		{
			this.markerInspector.markerIconImage.sprite = LDB.signals.IconSprite(this.brushPrefabDescPool[this.showMarkerFromSignalId].signalId);
		}
	}

	public void ResetMarkerFromSignal()
	{
		this.showMarkerFromSignalId = -1;
		this.markerInspector.markerIconImage.sprite = null;
	}

	// The marker inspector opens on a marker of the planet (0: the local planet).
	public void OpenMarkerInspector(int planetId, int markerId)
	{
		this.markerInspector.masterWindow = this;
		this.markerInspector._Init();
		this.markerInspector.SetData(planetId, markerId);
		this.markerInspector._Open();
		this.markerInspector.OnMarkerIdChange();
	}

	// The station inspector opens on a station of the planet.
	public void OpenStationInspector(int planetId, int stationId)
	{
		this.stationInspector.masterWindow = this;
		this.stationInspector._Init();
		this.stationInspector.SetData(planetId, stationId);
		this.stationInspector._Open();
	}

	// The transport map's hovered route is its center station's; no route under the pointer.
	public void RefreshHover()
	{
		UIControlPanelStationTransportPanel panel = this.stationInspector.uiTransportPanel;
		this.hoveringTransportCenterGid = (panel.active && panel.station != null) ? panel.station.gid : 0;
		this.hoveringTransportRouteStationGid = 0;
		this.hoveringTransportRouteShipIdx = 0;
	}

	public override bool _OnInit()
	{
		this.filter.typeFilter = ControlPanelFilter.EEntryFilter.AnyStation;
		this.filter.astroFilter = ControlPanelFilter.ASTRO_ALL;
		this.filter.stateFilter = ControlPanelFilter.STATE_ALL;
		this.filter.itemsFilter = new int[0];
		this.filter.tagFilter = "";
		this.filter.searchFilter = "";
		this.filter.subType = new bool[0];
		this.filter.star = new bool[0];
		this.filter.states = new bool[0];
		this.filterPanel.masterWindow = this;
		return true;
	}

	// The filter panel's controls call its handlers.
	public override void _OnRegEvent()
	{
		UIControlPanelFilterPanel panel = this.filterPanel;
		for (int i = 0; i < panel.mainTypeButtons.Length; i++)
		{
			panel.mainTypeButtons[i].data = i;
			panel.mainTypeButtons[i].onClick.AddListener(panel.OnMainTypeButtonClick);
		}
		panel.subTypeBox.onItemIndexChanged.AddListener(this.OnSubTypeChanged);
		panel.astroFilterBox.onItemIndexChanged.AddListener(this.OnAstroChanged);
		panel.stateFilterBox.onItemIndexChanged.AddListener(this.OnStateChanged);
		panel.tagFilterInput.onEndEdit.AddListener(panel.OnTagUIChange);
		panel.searchFilterInput.onValueChanged.AddListener(panel.OnSearchUIChange);
		panel.itemsFilterPickButton.onClick.AddListener(panel.OnItemsFilterPickClick);
		for (int i = 0; i < panel.itemsFilterButtons.Length; i++)
		{
			panel.itemsFilterButtons[i].data = i;
			panel.itemsFilterButtons[i].onClick.AddListener(panel.OnItemsClick);
		}
	}

	public override void _OnUnregEvent()
	{
		UIControlPanelFilterPanel panel = this.filterPanel;
		for (int i = 0; i < panel.mainTypeButtons.Length; i++)
		{
			panel.mainTypeButtons[i].onClick.RemoveListener(panel.OnMainTypeButtonClick);
		}
		panel.subTypeBox.onItemIndexChanged.RemoveListener(this.OnSubTypeChanged);
		panel.astroFilterBox.onItemIndexChanged.RemoveListener(this.OnAstroChanged);
		panel.stateFilterBox.onItemIndexChanged.RemoveListener(this.OnStateChanged);
		panel.tagFilterInput.onEndEdit.RemoveListener(panel.OnTagUIChange);
		panel.searchFilterInput.onValueChanged.RemoveListener(panel.OnSearchUIChange);
		panel.itemsFilterPickButton.onClick.RemoveListener(panel.OnItemsFilterPickClick);
		for (int i = 0; i < panel.itemsFilterButtons.Length; i++)
		{
			panel.itemsFilterButtons[i].onClick.RemoveListener(panel.OnItemsClick);
		}
	}

	public void OnSubTypeChanged(string item)
	{
		this.filterPanel.OnSubTypeUIChange();
	}

	public void OnAstroChanged(string item)
	{
		this.filterPanel.OnAstroUIChange();
	}

	public void OnStateChanged(string item)
	{
		this.filterPanel.OnStateUIChange();
	}

	public override void _OnOpen()
	{
		this.gameData = GameMain.data;
		this.resultDetermineNeeded = true;
		this.filterPanel._Open();
	}

	public override void _OnClose()
	{
		this.filterPanel._Close();
		this.markerInspector._Close();
		this.stationInspector._Close();
		this.results.Clear();
		this.RefreshEntries();
	}

	public override void _OnUpdate()
	{
		if (this.resultDetermineNeeded)
		{
			this.resultDetermineNeeded = false;
			this.DetermineFilterResults();
			this.RefreshEntries();
		}
		foreach (UIControlPanelObjectEntry entry in this.entries)
		{
			(entry as UIControlPanelStationEntry)?.UpdateItems();
		}
	}

	// The rows follow the results: the rows let go of their objects, then each result of a kind with a row class
	// takes a row of its kind (one made before, else a new one from the template), set on its object; the rows left
	// over close.
	public void RefreshEntries()
	{
		foreach (UIControlPanelObjectEntry entry in this.entries)
		{
			entry.OnUnsetTarget();
		}
		this.entries.Clear();
		int planetCursor = 0;
		int stationCursor = 0;
		int minerCursor = 0;
		int markerCursor = 0;
		foreach (ControlPanelTarget target in this.results)
		{
			PlanetFactory factory = this.gameData.galaxy.PlanetById(target.astroId).factory;
			StationComponent station = (target.entryType == EControlPanelEntryType.Planet || target.entryType == EControlPanelEntryType.Marker) ? null : factory.transport.stationPool[factory.entityPool[target.objId].stationId];
			UIControlPanelObjectEntry entry;
			switch (target.entryType)
			{
				case EControlPanelEntryType.Planet:
					UIControlPanelPlanetEntry planetEntry = this.TakeEntry(this.planetEntryPool, this.planetEntryPrefab, ref planetCursor);
					planetEntry.planet = factory.planet;
					entry = planetEntry;
					break;
				case EControlPanelEntryType.InterstellarStation:
				case EControlPanelEntryType.OrbitCollector:
				case EControlPanelEntryType.LocalStation:
					UIControlPanelStationEntry stationEntry = this.TakeEntry(this.stationEntryPool, this.stationEntryPrefab, ref stationCursor);
					stationEntry.station = station;
					stationEntry.factory = factory;
					stationEntry.id = station.id;
					entry = stationEntry;
					break;
				case EControlPanelEntryType.VeinCollector:
					UIControlPanelAdvancedMinerEntry minerEntry = this.TakeEntry(this.advancedMinerEntryPool, this.advancedMinerEntryPrefab, ref minerCursor);
					minerEntry.station = station;
					minerEntry.factory = factory;
					minerEntry.factorySystem = factory.factorySystem;
					minerEntry.id = station.id;
					entry = minerEntry;
					break;
				case EControlPanelEntryType.Marker:
					UIControlPanelMarkerEntry markerEntry = this.TakeEntry(this.markerEntryPool, this.markerEntryPrefab, ref markerCursor);
					markerEntry.factory = factory;
					markerEntry.id = target.objId;
					markerEntry.marker = factory.digitalSystem.markers.buffer[target.objId];
					markerEntry.marker.entry = markerEntry;
					UIControlPanelWindow.DetermineMarkerEntry(markerEntry);
					entry = markerEntry;
					break;
				default:
					continue;
			}
			entry.masterWindow = this;
			entry.info = target;
			entry._Open();
			entry.transform.SetAsLastSibling();
			entry.OnSetTarget();
			this.entries.Add(entry);
		}
		UIControlPanelWindow.CloseEntries(this.planetEntryPool, planetCursor);
		UIControlPanelWindow.CloseEntries(this.stationEntryPool, stationCursor);
		UIControlPanelWindow.CloseEntries(this.advancedMinerEntryPool, minerCursor);
		UIControlPanelWindow.CloseEntries(this.markerEntryPool, markerCursor);
	}

	// The task and the tags of a marker row, determined here as the row's code says: one task over the lines of
	// the marker's note, and a tag for each word of its tags (cut to 8 characters), laid out side by side.
	public static void DetermineMarkerEntry(UIControlPanelMarkerEntry entry)
	{
		MarkerComponent marker = entry.marker;
		int lines = string.IsNullOrEmpty(marker.comment) ? 0 : marker.comment.Split(EUIUtils.NEW_LINE).Length;
		entry.taskInfos = new MarkerEntryTaskInfo[] { new MarkerEntryTaskInfo { state = lines > 0, begin = 0, count = lines } };
		entry.taskCursor = 0;
		string[] tags = (marker.tags ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		entry.tagInfos = new MarkerEntryTagInfo[tags.Length];
		float x = 0f;
		for (int i = 0; i < tags.Length; i++)
		{
			string tag = (tags[i].Length > 8) ? tags[i].Substring(0, 8) : tags[i];
			entry.tagInfos[i] = new MarkerEntryTagInfo { originTag = tags[i], truncateTag = tag, pos = new Vector2(x, 0f), width = 12 * tag.Length + 16 };
			x += entry.tagInfos[i].width + 4;
		}
		entry.DetermineTag();
	}

	// A marker row's view button: the marker inspector opens on the marker.
	public void ViewToMarker(MarkerComponent marker)
	{
		this.OpenMarkerInspector(marker.isLocal ? 0 : marker.entry.factory.planetId, marker.id);
	}

	public static void CloseEntries<T>(List<T> pool, int cursor) where T : UIControlPanelObjectEntry
	{
		for (int i = cursor; i < pool.Count; i++)
		{
			pool[i]._Close();
		}
	}

	public T TakeEntry<T>(List<T> pool, T prefab, ref int cursor) where T : UIControlPanelObjectEntry
	{
		if (cursor == pool.Count)
		{
			T entry = UnityEngine.Object.Instantiate<T>(prefab, this.entryGroup);
			entry._Create();
			entry._Init(this.gameData);
			pool.Add(entry);
		}
		return pool[cursor++];
	}

	// The filter is taken when it differs from the one in use; the list follows it.
	public bool SetNewFilter(ControlPanelFilter newFilter)
	{
		bool changed = newFilter.typeFilter != this.filter.typeFilter || newFilter.astroFilter != this.filter.astroFilter || newFilter.searchFilter != this.filter.searchFilter || newFilter.tagFilter != this.filter.tagFilter || newFilter.sortMethod != this.filter.sortMethod;
		this.filter = newFilter;
		if (changed)
		{
			this.resultDetermineNeeded = true;
		}
		return changed;
	}

	public void DetermineFilterResults()
	{
		this.results.Clear();
		this.stationSearchMapping.Clear();
		foreach (ControlPanelAstroData astro in this.SortedAstros())
		{
			PlanetFactory factory = this.gameData.galaxy.PlanetById(astro.astroId).factory;
			if (!this.TestAstro(factory.planetId))
			{
				continue;
			}
			int planetIndex = this.results.Count;
			StationComponent[] stationPool = factory.transport.stationPool;
			for (int j = 1; j < factory.transport.stationCursor; j++)
			{
				StationComponent station = stationPool[j];
				if (station != null && station.id == j && this.TestStation(factory, station))
				{
					if (planetIndex == this.results.Count)
					{
						this.results.Add(new ControlPanelTarget { objType = EObjectType.Entity, objId = 0, astroId = factory.planetId, entryType = EControlPanelEntryType.Planet });
					}
					this.results.Add(new ControlPanelTarget { objType = EObjectType.Entity, objId = station.entityId, astroId = factory.planetId, entryType = UIControlPanelWindow.EntryTypeOf(station) });
					// The row of a station listed refreshes its counts (its result is grey), coloured by its star's type.
					this.stationSearchMapping[station.entityId] = new HighStats.SearchResult { isGray = true, level = (int)factory.planet.star.type };
				}
			}
			ObjectPool<MarkerComponent> markers = factory.digitalSystem.markers;
			for (int j = 0; j < markers.cursor && (this.filter.typeFilter & ControlPanelFilter.EEntryFilter.Marker) != ControlPanelFilter.EEntryFilter.None; j++)
			{
				MarkerComponent marker = markers.buffer[j];
				if (marker != null && this.TestMarker(factory, marker))
				{
					if (planetIndex == this.results.Count)
					{
						this.results.Add(new ControlPanelTarget { objType = EObjectType.Entity, objId = 0, astroId = factory.planetId, entryType = EControlPanelEntryType.Planet });
					}
					this.results.Add(new ControlPanelTarget { objType = EObjectType.Entity, objId = marker.id, astroId = factory.planetId, entryType = EControlPanelEntryType.Marker, label = marker.name });
				}
			}
		}
	}

	// The planets of the factories in the order of the filter's sort method: as the game holds them, or the nearest
	// to the player first.
	public List<ControlPanelAstroData> SortedAstros()
	{
		List<ControlPanelAstroData> astros = new List<ControlPanelAstroData>();
		for (int i = 0; i < this.gameData.factoryCount; i++)
		{
			PlanetData planet = this.gameData.factories[i].planet;
			astros.Add(new ControlPanelAstroData { astroId = planet.id, sqrDistToPlayer = (planet.uPosition - GameMain.mainPlayer.uPosition).sqrMagnitude });
		}
		if (this.filter.sortMethod == ControlPanelFilter.ESortMethod.AstroDistance)
		{
			astros.Sort((a, b) => a.sqrDistToPlayer.CompareTo(b.sqrDistToPlayer));
		}
		return astros;
	}

	public static EControlPanelEntryType EntryTypeOf(StationComponent station)
	{
		if (station.isVeinCollector)
		{
			return EControlPanelEntryType.VeinCollector;
		}
		if (station.isCollector)
		{
			return EControlPanelEntryType.OrbitCollector;
		}
		return station.isStellar ? EControlPanelEntryType.InterstellarStation : EControlPanelEntryType.LocalStation;
	}

	// The planet passes the astro filter: all, the local planet (0), or the planet itself.
	public bool TestAstro(int planetId)
	{
		if (this.filter.astroFilter == ControlPanelFilter.ASTRO_ALL)
		{
			return true;
		}
		if (this.filter.astroFilter == ControlPanelFilter.ASTRO_LOCAL)
		{
			return this.gameData.localPlanet != null && this.gameData.localPlanet.id == planetId;
		}
		return this.filter.astroFilter == planetId;
	}

	// The station is of a kind the type filter lets through, and every word of the search names it: its name,
	// its planet or its id.
	public bool TestStation(PlanetFactory factory, StationComponent station)
	{
		ControlPanelFilter.EEntryFilter kind;
		switch (UIControlPanelWindow.EntryTypeOf(station))
		{
			case EControlPanelEntryType.VeinCollector:
				kind = ControlPanelFilter.EEntryFilter.VeinCollector;
				break;
			case EControlPanelEntryType.OrbitCollector:
				kind = ControlPanelFilter.EEntryFilter.OrbitCollector;
				break;
			case EControlPanelEntryType.InterstellarStation:
				kind = ControlPanelFilter.EEntryFilter.InterstellarStation;
				break;
			default:
				kind = ControlPanelFilter.EEntryFilter.LocalStation;
				break;
		}
		if ((this.filter.typeFilter & kind) == ControlPanelFilter.EEntryFilter.None)
		{
			return false;
		}
		if (string.IsNullOrEmpty(this.filter.searchFilter))
		{
			return true;
		}
		string names = (station.name ?? "") + " " + factory.planet.displayName + " " + station.id + " " + station.gid;
		foreach (string word in this.filter.searchFilter.Split(' '))
		{
			if (word.Length > 0 && names.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) < 0)
			{
				return false;
			}
		}
		return true;
	}

	// The marker carries every tag of the tag filter, and every word of the search names it: its name, its note or
	// its planet.
	public bool TestMarker(PlanetFactory factory, MarkerComponent marker)
	{
		string[] tags = (marker.tags ?? "").Split(' ');
		foreach (string tag in (this.filter.tagFilter ?? "").Split(' '))
		{
			if (tag.Length > 0 && System.Array.IndexOf(tags, tag) < 0)
			{
				return false;
			}
		}
		string names = (marker.name ?? "") + " " + (marker.comment ?? "") + " " + factory.planet.displayName;
		foreach (string word in (this.filter.searchFilter ?? "").Split(' '))
		{
			if (word.Length > 0 && names.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) < 0)
			{
				return false;
			}
		}
		return true;
	}

	// The inspector of a dispenser, with the list of its routes.
	[SerializeField]
	public UIControlPanelDispenserInspectorPanel dispenserInspectorPanel;

	// The dispenser inspector opens on a dispenser of the planet.
	public void OpenDispenserInspector(int planetId, int dispenserId)
	{
		this.dispenserInspectorPanel.masterWindow = this;
		this.dispenserInspectorPanel._Open();
		this.dispenserInspectorPanel.SetDispenserMaster(GameMain.galaxy.PlanetById(planetId), dispenserId);
	}
}
