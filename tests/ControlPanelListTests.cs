// The control panel's list rows: the rows made for the factories' planets and stations.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Every test in the "boot" collection boots and ends the one global game that GameMain and
/// UIRoot.instance hold. xUnit runs the tests of one collection one at a time, so these tests
/// cannot overlap.
/// </summary>
[Collection("boot")]
public class ControlPanelListTests
{
	[Fact]
	public void StationsAddedToTheLocalFactoryAreListedAsRowsThatOpenTheirInspectorAndTheFiltersNarrowThem()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		// stationId is 0 until the first loop turn stores that turn's id, and later turns keep it,
		// so it names "North depot".
		int stationId = 0;
		foreach (string name in new[] { "North depot", "South yard" })
		{
			int id = factory.transport.NewStationComponent(factory.AddEntityData(new EntityData { protoId = 2103 }), 0, false, false, false);
			factory.transport.stationPool[id].name = name;
			stationId = (stationId == 0) ? id : stationId;
		}
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		StandInHost.RunFrames(1);

		// There are three rows: the local planet's row first, then its two stations in the order
		// they were made, so entries[1] is "North depot".
		Assert.Equal(3, window.entries.Count);
		Assert.Equal(new[] { EControlPanelEntryType.Planet, EControlPanelEntryType.LocalStation, EControlPanelEntryType.LocalStation }, window.results.ConvertAll(r => r.entryType).ToArray());
		UIControlPanelPlanetEntry planetRow = Assert.IsType<UIControlPanelPlanetEntry>(window.entries[0]);
		Assert.Equal(factory.planet.displayName, planetRow.planetNameText.text);
		UIControlPanelStationEntry stationRow = Assert.IsType<UIControlPanelStationEntry>(window.entries[1]);
		Assert.True(stationRow.active);
		Assert.Equal("North depot", stationRow.stationNameText.text);

		// The row's view button opens the inspector on that very pool object, which Assert.Same
		// checks against the first station.
		Assert.True(UIDriver.Click(stationRow.viewToTargetButton.gameObject));
		StandInHost.RunFrames(1);
		Assert.True(window.stationInspector.active);
		Assert.Same(factory.transport.stationPool[stationId], window.stationInspector.station);

		// The lowercase text "north" still matches "North depot".
		Assert.True(UIDriver.Type(window.filterPanel.searchFilterInput.gameObject, "north"));
		StandInHost.RunFrames(1);
		// Index 0 is the planet row, so the rest are mapped from objId through entityPool to the
		// station and its name; "South yard" has been dropped.
		Assert.Equal(new[] { "North depot" }, window.results.GetRange(1, window.results.Count - 1).ConvertAll(r => factory.transport.stationPool[factory.entityPool[r.objId].stationId].name).ToArray());
		// The window's filter is read, its type filter is changed, and it is handed back through
		// SetNewFilter, which returns true here.
		ControlPanelFilter filter = window.filter;
		filter.typeFilter = ControlPanelFilter.EEntryFilter.InterstellarStation;
		Assert.True(window.SetNewFilter(filter));
		StandInHost.RunFrames(1);
		// With only interstellar stations allowed, neither local station matches and the planet
		// row goes with them; the row object made earlier is deactivated.
		Assert.Empty(window.results);
		Assert.Empty(window.entries);
		Assert.False(stationRow.active);

		window._Close();
		Assert.False(window.filterPanel.active);
		// Ending the game and running two frames leaves the next test of the collection to boot
		// afresh.
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void SortedByDistanceThePlanetNearestToThePlayerIsListedFirst()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetData local = GameMain.localPlanet;
		PlanetData other = System.Array.Find(GameMain.galaxy.planets, p => p != null && p != local);
		// GetOrCreateFactory gives the other planet a factory so it can hold a station; each
		// planet gets one station, so each gets a row.
		foreach (PlanetFactory factory in new[] { local.factory, GameMain.data.GetOrCreateFactory(other) })
		{
			factory.transport.NewStationComponent(factory.AddEntityData(new EntityData { protoId = 2103 }), 0, false, false, false);
		}
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		StandInHost.RunFrames(1);
		Assert.Same(local, ((UIControlPanelPlanetEntry)window.entries[0]).planet);

		// Putting the player at the other planet's universe position makes that planet the nearer
		// one.
		GameMain.mainPlayer.uPosition = other.uPosition;
		ControlPanelFilter filter = window.filter;
		filter.sortMethod = ControlPanelFilter.ESortMethod.AstroDistance;
		Assert.True(window.SetNewFilter(filter));
		StandInHost.RunFrames(1);
		// There are four rows: each planet's row followed by its one station row, with the other
		// planet's pair now first.
		Assert.Equal(4, window.entries.Count);
		Assert.Same(other, ((UIControlPanelPlanetEntry)window.entries[0]).planet);
		Assert.Same(other.factory, ((UIControlPanelStationEntry)window.entries[1]).factory);

		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void MarkerRowShowsItsNoteAndTagsAndItsViewButtonOpensTheMarkerInspector()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int markerId = factory.digitalSystem.NewMarkerComponent(factory.AddEntityData(new EntityData { protoId = 2107 }), new PrefabDesc());
		factory.digitalSystem.markers[markerId].tags = "iron mine";
		factory.digitalSystem.markers[markerId].comment = "north\nbelt";
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		ControlPanelFilter filter = window.filter;
		filter.typeFilter = ControlPanelFilter.EEntryFilter.Marker;
		window.SetNewFilter(filter);
		StandInHost.RunFrames(1);

		UIControlPanelMarkerEntry row = Assert.IsType<UIControlPanelMarkerEntry>(window.entries[1]);
		// Each comment line is shown after its zero-based index set between no-break spaces and ":
		// ", and ends in a newline, so "north\nbelt" gives two lines numbered 0 and 1.
		Assert.Equal("\u00A00\u00A0: north\n\u00A01\u00A0: belt\n", row.commentText.text);
		// The tags "iron mine" are split at the space into one tag entry per word.
		Assert.Equal(new[] { "iron", "mine" }, row.tagEntries.ConvertAll(t => t.tagText.text).ToArray());

		Assert.True(UIDriver.Click(row.viewToTargetButton.gameObject));
		Assert.True(window.markerInspector.active);
		Assert.Equal(markerId, window.markerInspector.markerId);

		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
	[Fact]
	public void AListedStationsRowRefreshesItsDroneCounts()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int stationId = factory.transport.NewStationComponent(factory.AddEntityData(new EntityData { protoId = 2103 }), 0, false, false, false);
		factory.transport.stationPool[stationId].idleDroneCount = 4;
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		StandInHost.RunFrames(16);

		UIControlPanelStationEntry row = Assert.IsType<UIControlPanelStationEntry>(window.entries[1]);
		// Only idleDroneCount was set, to 4. After sixteen frames the row reads "4/0/4" and no
		// error has been counted along the way.
		Assert.Equal("4/0/4", row.droneCountText.text);
		Assert.Equal(0, StandInHost.ErrorCount);

		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
	[Fact]
	public void AnItemPickedForTheFilterIsKeptByItsId()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		StandInHost.RunFrames(1);

		Assert.True(UIDriver.Click(window.filterPanel.itemsFilterPickButton.gameObject));
		Assert.True(UIItemPicker.isOpened);
		// onReturn is called directly with item 1101's proto, as a pick in the picker would do;
		// the filter then holds the item's id, not the proto.
		UIRoot.instance.uiGame.itemPicker.onReturn(LDB.items.Select(1101));
		Assert.Equal(new[] { 1101 }, window.filter.itemIds);
		StandInHost.RunFrames(1);
		Assert.Equal(0, StandInHost.ErrorCount);

		// The picker is closed through its static method before the window, so it is not left open
		// for the next test.
		UIItemPicker.Close();
		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
