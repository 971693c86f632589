// The inventory from the game UI: it lists the player's package, and its delivery panel sets the slots of the
// mecha's delivery package.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class InventoryTests
{
	private const string Toggle = "UIRunner/uiRoot/uiGame/windowTrans/inventoryWindow/deliveryPanel/deliveryToggle/toggle";

	[Fact]
	public void InventoryListsThePlayersPackage()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		// The items go to the first grid after those a new game begins with.
		int grid = System.Array.FindIndex(GameMain.mainPlayer.package.grids, g => g.itemId == 0);
		GameMain.mainPlayer.TryAddItemToPackage(1101, 37, 0, false);
		UIGame game = UIRoot.instance.uiGame;
		game.TogglePlayerInventory();
		string screen = Run("frames 1", "screen");
		Assert.Contains("[inventoryWindow]", screen);
		Assert.Contains("inventoryWindow/inventory/contentRect/prefabNumText(Clone)#" + (grid + 1) + ": 37", screen);
		Assert.Equal(1101u, game.inventoryWindow.inventory.iconIndexArray[grid]);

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

	[Fact]
	public void OpeningTheInventoryWarnsThatTheDeliveryPanelHasNoItemAndClosesItsSettingPanel()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		UIPlayerDeliveryPanel panel = UIRoot.instance.uiGame.inventoryWindow.deliveryPanel;
		panel.settingPanelGroup.gameObject.SetActive(true);
		System.Collections.Generic.List<string> warnings = new System.Collections.Generic.List<string>();
		System.Action<string, string> onLogged = (level, text) => { if (level == "Warning") warnings.Add(text); };
		StandInHost.Logged += onLogged;
		try
		{
			Run("key I", "frames 1");
		}
		finally
		{
			StandInHost.Logged -= onLogged;
		}
		Assert.True(UIRoot.instance.uiGame.inventoryWindow.active);
		Assert.Equal(new[] { "Invalid item type !" }, warnings);
		Assert.False(panel.settingPanelGroup.gameObject.activeSelf);
	}

	// The game UI holds the sandbox menu (a sandbox game opens it, see ReplicateTests): the test turns the game's
	// sandbox tools on and opens the menu on the player's controller.
	private static UISandboxMenu OpenSandboxMenu()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		GameMain.sandboxToolsEnabled = true;
		UISandboxMenu menu = UIRoot.instance.uiGame.sandboxMenu;
		menu.playerController = GameMain.mainPlayer.controller;
		menu._Open();
		Run("frames 2");
		return menu;
	}

	[Fact]
	public void SandboxMenuShowsTheRunningGamesPlanetAndSetsThePlantingAction()
	{
		UISandboxMenu menu = OpenSandboxMenu();
		PlanetData planet = GameMain.mainPlayer.planetData;
		Assert.Equal(planet.theme, menu.lastTheme);
		ThemeProto theme = LDB.themes.Select(planet.theme);
		Assert.NotNull(theme);
		Assert.Equal(new[] { 1, 2, 3 }, menu.planetVegesDic[planet.theme]);
		Assert.True(menu.infiniteItemTip.activeSelf);

		PlayerAction_Plant action = GameMain.mainPlayer.controller.actionPlant;
		Assert.Same(action, menu.actionPlant);
		menu.fastBuildBatchSizeSlider.maxValue = 6;
		menu.fastBuildBatchSizeSlider.value = 4;
		Assert.Equal(50, action.fastBuildBatchSize);
		Run("click UIRunner/uiRoot/uiGame/sandboxMenu/instantDismantleBtn");
		Assert.True(action.instantDismantle);
		Assert.True(GameMain.data.preferences.instantDismantle);

		// Closing the menu turns the sandbox tools off.
		menu._Close();
		Assert.False(GameMain.sandboxToolsEnabled);
	}

	[Fact]
	public void CompressedGameSaveDecompressesToTheSave()
	{
		Boot.Start(new[] { "42", "16" });
		byte[] save = System.Text.Encoding.UTF8.GetBytes(new string('a', 4000) + "end of save");
		File.WriteAllBytes(GameConfig.gameSaveFolder + "cloud-test.dsv", save);
		TwinDataPool pool = UIRoot.instance.uiGame.editorController.twinDataPool;
		TestSteamCloudSave.CompressGameSave("cloud-test.dsv");
		byte[] compressed = File.ReadAllBytes(GameConfig.gameSaveFolder + "cloud-test.dsv.comp");
		Assert.True(compressed.Length < save.Length);
		Assert.Equal(save, pool.Decompress(compressed));
		TestSteamCloudSave.CompressBigGameSave("cloud-test.dsv");
		Assert.Equal(save, pool.Decompress(File.ReadAllBytes(GameConfig.gameSaveFolder + "cloud-test.dsv.comp")));
	}
}
