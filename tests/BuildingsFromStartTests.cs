// The buildings of the start package: each, put in hand from its slot, is built at the mouse, and a click on it
// opens its window, which shows the building's own state.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class BuildingsFromStartTests
{
	private const string Slot = "UIRunner/uiRoot/uiGame/windowTrans/inventoryWindow/inventory/contentRect/prefabNumText(Clone)";

	// The item of the package slot (#n from the second on) is built at the screen's middle and inspected.
	private static string BuildAndInspect(string slot)
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3", "key I", "frames 1", "click " + Slot + slot);
		return Run("key I", "mouse 960 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "screen");
	}

	[Fact]
	public void AStorageBoxShowsItsGrids()
	{
		string screen = BuildAndInspect("#3");
		Assert.Contains("[storageWindow]", screen);
		Assert.Contains("storageWindow/titleText: Storage box", screen);
		Assert.Equal(30, UIRoot.instance.uiGame.storageWindow.storageUI.storage.size);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AWindTurbineShowsItsOutput()
	{
		string screen = BuildAndInspect("#4");
		Assert.Contains("[generatorWindow]", screen);
		Assert.Contains("generatorWindow/gammaOutputText: " + 5000L.ToString("n2"), screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ALogisticsStationShowsItsSlotsAndTheNameTypedForIt()
	{
		string screen = BuildAndInspect("#5");
		Assert.Contains("stationWindow/titleText: Planetary logistics station", screen);
		Assert.Contains("stationWindow/panelDownTrans/storageUIPrefab(Clone)#5/countValueText: 0", screen);
		screen = Run("type UIRunner/uiRoot/uiGame/windowTrans/stationWindow/nameInput Hub", "frames 1", "screen");
		Assert.Contains("stationWindow/nameInput: Hub", screen);
		Assert.Equal("Hub", GameMain.localPlanet.factory.transport.stationPool[1].name);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
