// The buildings of the start package: each, put in hand from its slot, is built at the mouse, and a click on it
// opens its window under the game UI, which shows the building's own state.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class BuildingsFromStartTests
{
	// The item, put in hand from its package slot, is built at the screen's middle and inspected.
	private static string BuildAndInspect(int itemId)
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		InHand(itemId);
		return Run("mouse 960 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "screen");
	}

	[Fact]
	public void AStorageBoxShowsItsGrids()
	{
		string screen = BuildAndInspect(2101);
		Assert.Contains("[storageWindow]", screen);
		Assert.Contains("storageWindow/titleText: Storage box", screen);
		Assert.Equal(30, UIRoot.instance.uiGame.storageWindow.storageUI.storage.size);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AWindTurbineShowsItsOutput()
	{
		string screen = BuildAndInspect(2203);
		Assert.Contains("[generatorWindow]", screen);
		Assert.Contains("generatorWindow/gammaOutputText: " + 5000L.ToString("n2"), screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ALogisticsStationShowsItsSlotsAndTheNameTypedForIt()
	{
		string screen = BuildAndInspect(2103);
		Assert.Contains("stationWindow/titleText: Planetary logistics station", screen);
		Assert.Contains("stationWindow/panelDownTrans/storageUIPrefab(Clone)#5/countValueText: 0", screen);
		screen = Run("type UIRunner/uiRoot/uiGame/windowTrans/stationWindow/nameInput Hub", "frames 1", "screen");
		Assert.Contains("stationWindow/nameInput: Hub", screen);
		Assert.Equal("Hub", GameMain.localPlanet.factory.transport.stationPool[1].name);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AMatrixLabShowsItsMode()
	{
		string screen = BuildAndInspect(2901);
		Assert.Contains("uiGame/windowTrans/labWindow/titleText: Matrix lab", screen);
		Assert.Contains("labWindow/stateText: production mode", screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AStorageTankShowsItsFluid()
	{
		string screen = BuildAndInspect(2106);
		Assert.Contains("uiGame/windowTrans/tankWindow/titleText: Storage tank", screen);
		Assert.Contains("tankWindow/countText: 0 / 10000", screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AMiningMachineShowsItsVeinsAndProducts()
	{
		string screen = BuildAndInspect(2301);
		Assert.Contains("uiGame/windowTrans/minerWindow/titleText: Mining machine", screen);
		Assert.Contains("minerWindow/veinAmountText: 0", screen);
		Assert.Contains("minerWindow/productCountText: 0", screen);
		Assert.Equal(EMinerType.Vein, GameMain.localPlanet.factory.factorySystem.minerPool[1].type);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AFractionatorShowsWhatItHoldsAndMade()
	{
		string screen = BuildAndInspect(2314);
		Assert.Contains("windowTrans/fractionatorWindow/titleText: Fractionator", screen);
		Assert.Contains("fractionatorWindow/productCountText: 0", screen);
		Assert.Equal(1, UIRoot.instance.uiGame.fractionatorWindow._fractionatorId);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ASpraycoaterShowsItsTank()
	{
		string screen = BuildAndInspect(2313);
		Assert.Contains("windowTrans/spraycoaterWindow/tankCountText: 0", screen);
		Assert.Equal(1, UIRoot.instance.uiGame.spraycoaterWindow._spraycoaterId);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ATrafficMonitorShowsItsPeriodAndFlow()
	{
		string screen = BuildAndInspect(2030);
		Assert.Contains("windowTrans/trafficMonitorWindow/periodText: 0", screen);
		Assert.Contains("trafficMonitorWindow/cargoFlowInputField: 0", screen);
		Assert.Equal(1, UIRoot.instance.uiGame.trafficMonitorWindow._monitorId);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
