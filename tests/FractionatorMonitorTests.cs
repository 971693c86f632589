// The fractionator, spray coater and traffic monitor of the start package: each, put in hand from its slot, is
// built at the mouse, and a click on it opens its window under the game UI on the building's own state.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class FractionatorMonitorTests
{
	private const string Slot = "UIRunner/uiRoot/uiGame/windowTrans/inventoryWindow/inventory/contentRect/prefabNumText(Clone)#";

	// The package slot that holds the item is put in hand, the item built at the screen's middle and inspected.
	private static string BuildAndInspect(int itemId)
	{
		Boot.Start(new[] { "42", "16" });
		int slot = System.Array.FindIndex(GameMain.mainPlayer.package.grids, g => g.itemId == itemId) + 1;
		Run("frames 3", "key I", "frames 1", "click " + Slot + slot);
		return Run("key I", "mouse 960 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "screen");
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
