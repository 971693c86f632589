// The game UI's replicator, blueprint browser and sandbox menu, reached from the start.
using System.Linq;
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

		// Without its ore the ingot is refused.
		int logged = Log.lines.Count;
		Run("click " + Ingot);
		Assert.Empty(player.mecha.forge.tasks);
		Assert.Contains(Log.lines.Skip(logged), line => line.Contains("packageTest worked, but pakcage.TryTakenItems failed."));

		// With it (as mined) the forge takes the ore and makes the ingot in 60 ticks at twice the speed.
		player.package.AddItem(1001, 1, 0, out int _);
		player.mecha.replicateSpeed = 2f;
		Run("click " + Ingot, "frames 25");
		Assert.Equal(0, player.package.GetItemCount(1001));
		Assert.Equal(0, player.package.GetItemCount(1101));
		Run("frames 10");
		Assert.Equal(1, player.package.GetItemCount(1101));
		Assert.Empty(player.mecha.forge.tasks);
	}
}
