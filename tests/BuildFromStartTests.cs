// Building from the start: the player's first items in the inventory, a slot's click puts one in hand, a left
// click on the ground builds it with its components, and a click on the building opens its window, which shows the
// building's own state.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class BuildFromStartTests
{
	private const string FirstSlot = "UIRunner/uiRoot/uiGame/windowTrans/inventoryWindow/inventory/contentRect/prefabNumText(Clone)";

	[Fact]
	public void ASlotsItemInHandIsBuiltAtTheClickAndTheClickOnItOpensItsWindow()
	{
		// A galaxy whose birth planet's north pole lies under the sea: the player lands on land all the same.
		Boot.Start(new[] { "7", "32" });
		string screen = Run("frames 3", "key I", "frames 1", "screen");
		Assert.Contains(FirstSlot + ": 10", screen);
		Run("click " + FirstSlot);
		Player player = GameMain.mainPlayer;
		Assert.Equal(2201, player.inhandItemId);
		PlanetFactory factory = GameMain.localPlanet.factory;
		Run("key I", "mouse 960 540", "key Mouse0");
		Assert.Equal(1, factory.entityCount);
		Assert.Equal(9, player.package.GetItemCount(2201));
		int nodeId = factory.entityPool[1].powerNodeId;
		Assert.Equal(1, factory.powerSystem.nodePool[nodeId].entityId);

		// A cancel puts the tower in hand away: the click inspects the tower instead of building.
		screen = Run("key Mouse1", "key Mouse0", "frames 2", "screen");
		Assert.Equal(1, factory.entityCount);
		Assert.Contains("[powerNodeWindow]", screen);
		Assert.Contains("powerNodeWindow/titleText: Tesla tower", screen);

		// Dismantled, it goes back into the package and its window closes.
		Run("key X", "key Mouse0", "frames 2");
		Assert.Equal(0, factory.entityCount);
		Assert.Equal(10, player.package.GetItemCount(2201));
		Assert.False(UIRoot.instance.uiGame.powerNodeWindow.active);
		Assert.Equal(0, StandInHost.ExceptionCount);

		// Each other building of the start package, in hand from its slot, is built at the screen's middle and its
		// window shows the building's own state.
		(int itemId, string[] shown)[] buildings =
		{
			(2101, new[] { "[storageWindow]", "storageWindow/titleText: Storage box" }),
			(2203, new[] { "[generatorWindow]", "generatorWindow/gammaOutputText: " + 5000L.ToString("n2") }),
			(2901, new[] { "uiGame/windowTrans/labWindow/titleText: Matrix lab", "labWindow/stateText: production mode" }),
			(2106, new[] { "uiGame/windowTrans/tankWindow/titleText: Storage tank", "tankWindow/countText: 0 / 10000" }),
			(2301, new[] { "uiGame/windowTrans/minerWindow/titleText: Mining machine", "minerWindow/veinAmountText: 0", "minerWindow/productCountText: 0" }),
			(2314, new[] { "windowTrans/fractionatorWindow/titleText: Fractionator", "fractionatorWindow/productCountText: 0" }),
			(2313, new[] { "windowTrans/spraycoaterWindow/tankCountText: 0" }),
			(2030, new[] { "windowTrans/trafficMonitorWindow/periodText: 0", "trafficMonitorWindow/cargoFlowInputField: 0" }),
			(2103, new[] { "stationWindow/titleText: Planetary logistics station", "stationWindow/panelDownTrans/storageUIPrefab(Clone)#5/countValueText: 0" }),
		};
		foreach ((int itemId, string[] shown) in buildings)
		{
			Boot.Start(new[] { "42", "16" });
			Run("frames 3");
			InHand(itemId);
			screen = Run("mouse 960 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "screen");
			foreach (string text in shown)
			{
				Assert.Contains(text, screen);
			}
		}
		// The station, inspected last, takes the name typed for it.
		screen = Run("type UIRunner/uiRoot/uiGame/windowTrans/stationWindow/nameInput Hub", "frames 1", "screen");
		Assert.Contains("stationWindow/nameInput: Hub", screen);
		Assert.Equal("Hub", GameMain.localPlanet.factory.transport.stationPool[1].name);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
