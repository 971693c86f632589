// The lab, the tank and the miner of the start package: each, put in hand from its slot, is built at the mouse,
// and a click on it opens its window under the game UI, which shows the building's own state.
using System;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class LabTankMinerTests
{
	private const string Slot = "UIRunner/uiRoot/uiGame/windowTrans/inventoryWindow/inventory/contentRect/prefabNumText(Clone)";

	// The item, from its package slot, is built at the screen's middle and inspected.
	private static string BuildAndInspect(int itemId)
	{
		Boot.Start(new[] { "42", "16" });
		int index = Array.FindIndex(GameMain.mainPlayer.package.grids, grid => grid.itemId == itemId);
		Run("frames 3", "key I", "frames 1", "click " + Slot + (index > 0 ? "#" + (index + 1) : ""));
		return Run("key I", "mouse 960 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "screen");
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
}
