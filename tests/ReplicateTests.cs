// The game UI's replicator and sandbox menu, reached from the start.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class ReplicateTests
{
	private const string Ingot = "UIRunner/uiRoot/uiGame/productInfo/recipeEntryTemplate(Clone)";

	[Fact]
	public void TheProductionButtonListsTheHandmadeRecipesAndTheForgeMakesTheClickedOneIntoThePackage()
	{
		Boot.Start(new[] { "42", "16" });
		Player player = GameMain.mainPlayer;
		string screen = Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button0", "screen");
		Assert.Contains(Ingot + ": Iron ingot", screen);
		// The circuit board waits for its tech; the research cube is not made by hand.
		Assert.DoesNotContain("Circuit board", screen);
		Assert.DoesNotContain("Research cube", screen);

		// The ore a new game begins with: the forge takes one and makes the ingot in 60 ticks at twice the speed.
		player.mecha.replicateSpeed = 2f;
		Run("click " + Ingot, "frames 25");
		Assert.Equal(19, player.package.GetItemCount(1001));
		Assert.Equal(0, player.package.GetItemCount(1101));
		Run("frames 10");
		Assert.Equal(1, player.package.GetItemCount(1101));
		Assert.Empty(player.mecha.forge.tasks);

		// Without its ore the ingot is refused.
		player.package.TakeItem(1001, 19, out int _);
		int logged = Log.lines.Count;
		string refused = Run("click " + Ingot, "screen");
		Assert.Empty(player.mecha.forge.tasks);
		Assert.Contains(Log.lines.Skip(logged), line => line.Contains("packageTest worked, but pakcage.TryTakenItems failed."));
		Assert.Contains("UIRealtimeTip/text: packageTest worked, but pakcage.TryTakenItems failed.", refused);
	}

	[Fact]
	public void ASandboxGameStartedFromTheGalaxySelectOpensTheSandboxMenuOnItsPlayer()
	{
		Boot.Start(new string[0]);
		string screen = Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/newGameButton", "click UIRunner/uiRoot/galaxySelect/sandboxToggle/toggle",
			"click UIRunner/uiRoot/galaxySelect/startButtonRect", "frames 3", "screen");
		Assert.Contains("[sandboxMenu]", screen);
		UISandboxMenu menu = UIRoot.instance.uiGame.sandboxMenu;
		Assert.Same(GameMain.mainPlayer.controller.actionPlant, menu.actionPlant);
		Assert.True(menu.infiniteItemTip.activeSelf);
		Run("click UIRunner/uiRoot/uiGame/sandboxMenu/instantDismantleBtn");
		Assert.True(menu.actionPlant.instantDismantle);
		// The tools' monitor pick puts the traffic monitor in hand.
		Run("frames 1", "click UIRunner/uiRoot/uiGame/sandboxMenu/generalGroup/category2", "click UIRunner/uiRoot/uiGame/sandboxMenu/uxGroup/monitorButton");
		Assert.Equal(UISandboxMenu.kMonitorProtoId, GameMain.mainPlayer.inhandItemId);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
