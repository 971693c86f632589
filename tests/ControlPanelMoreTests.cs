// The control panel's station inspector, entries and route panels (issue 17).
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ControlPanelMoreTests
{
	[Fact]
	public void StationInspectedThroughTheControlPanelShowsItsStorage()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int stationId = factory.transport.NewStationComponent(factory.AddEntityData(new EntityData { protoId = 2103 }), 0, false, false, false);
		StationComponent station = factory.transport.stationPool[stationId];
		station.storage[0] = new StationStore { itemId = 1001, count = 120, max = 5000, localLogic = ELogisticStorage.Supply };
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		window.OpenStationInspector(factory.planetId, stationId);
		StandInHost.RunFrames(1);

		UIControlPanelStationInspector inspector = window.stationInspector;
		Assert.Equal(5, inspector.storageUIs.Length);
		Assert.Equal("120", inspector.storageUIs[0].countValueText.text);
		Assert.Equal("5000", inspector.storageUIs[0].maxValueText.text);
		Assert.Equal("供应".Translate(), inspector.storageUIs[0].localSdText.text);
		Assert.True(inspector.storageUIs[0].itemImage.gameObject.activeSelf);
		Assert.False(inspector.storageUIs[1].itemImage.gameObject.activeSelf);

		station.storage[0].count = 80;
		StandInHost.RunFrames(1);
		Assert.Equal("80", inspector.storageUIs[0].countValueText.text);

		window._Close();
		Assert.False(inspector.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
