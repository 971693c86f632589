// The inventory from the game UI: it lists the player's package, and its delivery panel sets the slots of the
// mecha's delivery package.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class Issue8MoreTests
{
	private const string Toggle = "UIRunner/uiRoot/uiGame/inventoryWindow/deliveryPanel/deliveryToggle/toggle";

	private static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		foreach (string line in lines)
		{
			Program.Run(line, output);
		}
		return output.ToString();
	}

	[Fact]
	public void InventoryListsThePlayersPackage()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		GameMain.mainPlayer.TryAddItemToPackage(1101, 37, 0, false);
		UIGame game = UIRoot.instance.uiGame;
		game.TogglePlayerInventory();
		string screen = Run("frames 1", "screen");
		Assert.Contains("[inventoryWindow]", screen);
		Assert.Contains("inventoryWindow/inventory/contentRect/prefabNumText(Clone): 37", screen);
		Assert.Equal(1101u, game.inventoryWindow.inventory.iconIndexArray[0]);

		game.TogglePlayerInventory();
		Assert.False(game.inventoryWindow.active);
	}

	[Fact]
	public void DeliveryToggleSetsTheSlotOfTheMechasDeliveryPackageWithinTheStackSize()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		DeliveryPackage package = GameMain.mainPlayer.deliveryPackage;
		// A slot of iron ingots (stack size 100) that asks for more than a stack and recycles some.
		package.grids[0] = new DeliveryPackage.GRID { itemId = 1101, requireCount = 500, recycleCount = 20 };
		package.RefreshIndexMapAndStorage();
		UIGame game = UIRoot.instance.uiGame;
		game.TogglePlayerInventory();
		UIPlayerDeliveryPanel panel = game.inventoryWindow.deliveryPanel;
		Assert.Same(package, panel.deliveryPackage);
		panel.selectIndex = 0;
		Assert.Equal("Iron ingot", panel.stateTitleText.text);

		// On: the slot supplies (its require count kept within a stack), recycles nothing.
		Run("click " + Toggle, "frames 1");
		Assert.Equal(100, package.grids[0].requireCount);
		Assert.Equal(0, package.grids[0].recycleCount);
		// Off: it supplies nothing.
		Run("click " + Toggle, "frames 1");
		Assert.Equal(0, package.grids[0].requireCount);

		// A freed window's panel lets go of its toggle.
		game.inventoryWindow._Free();
		game.inventoryWindow.gameObject.SetActive(true);
		panel.gameObject.SetActive(true);
		package.grids[0].recycleCount = 20;
		Run("click " + Toggle, "frames 1");
		Assert.True(panel.deliveryToggle.isOn);
		Assert.Equal(20, package.grids[0].recycleCount);
	}
}
