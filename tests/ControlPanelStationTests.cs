// The control panel's station inspector, entries and route panels.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// This class shares the "boot" collection with the other game tests, so it never runs alongside
/// them.
/// </summary>
[Collection("boot")]
public class ControlPanelStationTests
{
	[Fact]
	public void StationInspectedThroughTheControlPanelShowsItsStorage()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int stationId = factory.transport.NewStationComponent(factory.AddEntityData(new EntityData { protoId = 2103 }), 0, false, false, false);
		StationComponent station = factory.transport.stationPool[stationId];
		// Only slot 0 gets an item, with count 120, maximum 5000 and local supply; the other slots
		// keep their defaults, so their icons stay hidden.
		station.storage[0] = new StationStore { itemId = 1001, count = 120, max = 5000, localLogic = ELogisticStorage.Supply };
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		window.OpenStationInspector(factory.planetId, stationId);
		StandInHost.RunFrames(1);

		UIControlPanelStationInspector inspector = window.stationInspector;
		Assert.Equal(5, inspector.storageUIs.Length);
		Assert.Equal("120", inspector.storageUIs[0].countValueText.text);
		Assert.Equal("5000", inspector.storageUIs[0].maxValueText.text);
		// The expected label is the same key run through Translate, so the check does not depend
		// on the language set.
		Assert.Equal("供应".Translate(), inspector.storageUIs[0].localSdText.text);
		Assert.True(inspector.storageUIs[0].itemImage.gameObject.activeSelf);
		Assert.False(inspector.storageUIs[1].itemImage.gameObject.activeSelf);

		// The count is changed on the station itself, and the row shows 80 after one more frame.
		station.storage[0].count = 80;
		StandInHost.RunFrames(1);
		Assert.Equal("80", inspector.storageUIs[0].countValueText.text);

		// The transport tab maps the planet's other stations round the station; the info tab brings the storage back.
		int otherId = factory.transport.NewStationComponent(factory.AddEntityData(new EntityData { protoId = 2103, pos = new Vector3(30f, 0f, 0f) }), 0, false, false, false);
		Assert.True(UIDriver.Click(inspector.transportTabButton.gameObject));
		StandInHost.RunFrames(1);
		Assert.True(inspector.uiTransportPanel.active);
		Assert.False(inspector.storageUIs[0].active);
		// One other station is on the planet, so the cursor stands at 1. That station is placed 30
		// units along x and is mapped to the offset (252, 0), along x alone.
		Assert.Equal(1, inspector.uiTransportPanel.localMap.stationCursor);
		Assert.Equal(otherId, inspector.uiTransportPanel.localMap.stationDatas[0].stationId);
		Assert.Equal(new Vector2(252f, 0f), inspector.uiTransportPanel.localMap.stationDatas[0].uiOffset);
		// Going back to the info tab hides the transport panel within the click, and the storage
		// row still shows 80.
		Assert.True(UIDriver.Click(inspector.infoTabButton.gameObject));
		Assert.False(inspector.uiTransportPanel.active);
		Assert.Equal("80", inspector.storageUIs[0].countValueText.text);

		window._Close();
		// Closing the window closes the inspector with it.
		Assert.False(inspector.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void RoutePanelListsTheRouteBetweenPairedStationsOfTwoPlanets()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		GameData data = GameMain.data;
		PlanetFactory here = data.factory;
		// This is a planet of the second star, so the two stations sit at different stars.
		PlanetData otherPlanet = data.galaxy.stars[1].planets[0];
		PlanetFactory there = data.GetOrCreateFactory(otherPlanet);
		StationComponent a = here.transport.stationPool[here.transport.NewStationComponent(here.AddEntityData(new EntityData { protoId = 2104 }), 0, true, false, false)];
		StationComponent b = there.transport.stationPool[there.transport.NewStationComponent(there.AddEntityData(new EntityData { protoId = 2104 }), 0, true, false, false)];
		// b's gid indexes the galactic transport pool and reaches that same station.
		Assert.Same(b, data.galacticTransport.stationPool[b.gid]);
		a.otherStationComponent = b;

		UIAstroLogisticRoutePanel panel = UIRoot.instance.uiGame.planetDetailWindow.uiRoutePanel;
		// What the missing item button prefab holds: its colour transition and its icon child.
		UIButton itemButton = panel.entryPrefab.itemBtnPrefab;
		itemButton.transitions = new[] { new UIButton.Transition() };
		new GameObject("image").AddComponent<UnityEngine.UI.Image>().transform.SetParent(itemButton.transform);
		// _Init runs only after the prefab has its transition and icon child, so the entries built
		// from it have them.
		panel._Init();
		panel.astroId = here.planetId;
		panel.addRouteMode = true;
		// With addRouteMode on, selecting the planet lists one entry for the paired planet and
		// turns addRouteMode off.
		panel.SetSelectAstro(here.planetId);

		Assert.Single(panel.entries);
		Assert.Equal(otherPlanet.id, panel.entries[0].otherAstroId);
		// The expected distance is CalcRopDistance with the other planet first and this one
		// second.
		Assert.Equal(data.galacticTransport.CalcRopDistance(otherPlanet.id, here.planetId), panel.entries[0].astroDistance);
		Assert.False(panel.addRouteMode);

		// The station inspector's route tab lists the station that demands what this one supplies.
		a.storage[1] = new StationStore { itemId = 1001, remoteLogic = ELogisticStorage.Supply };
		b.storage[0] = new StationStore { itemId = 1001, remoteLogic = ELogisticStorage.Demand };
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		window.OpenStationInspector(here.planetId, a.id);
		Assert.True(UIDriver.Click(window.stationInspector.routeTabButton.gameObject));
		UIControlPanelStationRouteViewPanel routes = window.stationInspector.uiRouteViewPanel;
		Assert.Single(routes.routeResults);
		// Mask 0b10 has bit 1 set, for a's storage slot 1, the slot whose supplied item b demands.
		Assert.Equal(0b10, routes.routeResults[0].pairStorageIndexMask);
		// The target is b's galactic id, not its index in its planet's pool.
		Assert.Equal(b.gid, routes.routeResults[0].targetId);
		Assert.Equal(otherPlanet.displayName, routes.resultEntries[0].planetNameText.text);
		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
