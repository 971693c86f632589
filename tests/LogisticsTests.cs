// Logistics and the building windows: the inspect action opens a building's window through the game UI.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Each test boots with the arguments "7" and "8" and adds an entity with its component straight
/// into GameMain.data.factory, without building it. It then sets the player's
/// actionInspect.inspectee to that entity and runs two frames so that the matching window opens.
/// Setting inspectee back to 0 and running two frames closes the window again.
/// </summary>
[Collection("boot")]
public class LogisticsTests
{
	[Fact]
	public void InspectedInserterOpensItsWindowShowingItsFilterAndResetClearsIt()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2011 });
		int inserterId = factory.factorySystem.NewInserterComponent(entityId, 0, 0);
		// The filter 1101 is what the window later shows by name as "Iron ingot".
		factory.factorySystem.SetInserterFilter(inserterId, 1101);

		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		UIInserterWindow window = UIRoot.instance.uiGame.inserterWindow;
		Assert.True(window.active);
		// The window shows the inserter found through the inspected entity, so its inserterId
		// equals the id that NewInserterComponent returned.
		Assert.Equal(inserterId, window.inserterId);
		Assert.Equal("Iron ingot", window.filterText.text);

		// Reset sets the pool's filter to 0 at once, and the text no longer names the item.
		UIDriver.Click(window.resetFilterButton.button.gameObject);
		Assert.Equal(0, factory.factorySystem.inserterPool[inserterId].filter);
		Assert.NotEqual("Iron ingot", window.filterText.text);

		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void InspectedExchangerTakesItsItemsFromThePackageAndGivesBackWhatItsModeMakes()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2209 });
		int excId = factory.powerSystem.NewExchangerComponent(factory, entityId, 1101, 1104);
		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		UIPowerExchangerWindow window = UIRoot.instance.uiGame.exchangerWindow;
		Assert.True(window.active);
		// The title ends with the exchanger's pool id in brackets.
		Assert.EndsWith("(" + excId + ")", window.titleText.text);

		StorageComponent package = GameMain.mainPlayer.package;
		package.AddItem(1101, 5, 0, out _);
		package.AddItem(1201, 4, 0, out _);
		// Three of the five 1101 items go in and raise emptyCount to 3. The transfer of 1201 is
		// refused, so all four stay in the package.
		window.OnPlayerIntendToTransferItems(1101, 3, 0);
		window.OnPlayerIntendToTransferItems(1201, 4, 0);
		Assert.Equal(3, factory.powerSystem.excPool[excId].emptyCount);
		Assert.Equal((2, 4), (package.GetItemCount(1101), package.GetItemCount(1201)));

		// In mode -1, a count of -3 moves three 1101 items back out: emptyCount falls to 0 and the
		// package is back to 5.
		window.OnModeButtonClick(-1);
		window.OnPlayerIntendToTransferItems(1101, -3, 0);
		Assert.Equal(0, factory.powerSystem.excPool[excId].emptyCount);
		Assert.Equal(5, package.GetItemCount(1101));

		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void TakeBackPutsTheInsertersItemsInThePackageAndClosesTheWindow()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2011 });
		int inserterId = factory.factorySystem.NewInserterComponent(entityId, 0, 0);
		// The inserter holds 3 items of 1101 for the take-back button to return.
		factory.factorySystem.inserterPool[inserterId].itemId = 1101;
		factory.factorySystem.inserterPool[inserterId].stackCount = 3;
		StorageComponent package = GameMain.mainPlayer.package;
		// The items go to the first grids after those a new game begins with.
		int grid = System.Array.FindIndex(package.grids, g => g.itemId == 0);
		package.AddItem(1101, 98, 0, out _);

		PlayerAction_Inspect inspect = GameMain.mainPlayer.controller.actionInspect;
		inspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		UIInserterWindow window = UIRoot.instance.uiGame.inserterWindow;
		Assert.True(window.active);
		// Take back empties the inserter, closes the window and resets inspectee to 0. The package
		// then holds 98 + 3 = 101 items: the grid fills up to 100 and the remaining 1 goes into
		// the next grid.
		UIDriver.Click(window.takeBackButton.button.gameObject);
		Assert.False(window.active);
		Assert.Equal(0, inspect.inspectee);
		Assert.Equal(0, factory.factorySystem.inserterPool[inserterId].stackCount);
		Assert.Equal(101, package.GetItemCount(1101));
		Assert.Equal(new[] { 100, 1 }, new[] { package.grids[grid].count, package.grids[grid + 1].count });
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void InspectedGammaGeneratorShowsItsOutput()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2208 });
		int genId = factory.powerSystem.NewGeneratorComponent(factory, entityId);
		factory.powerSystem.genPool[genId].genEnergyPerTick = 123456L;
		UIPowerGeneratorWindow window = UIRoot.instance.uiGame.generatorWindow;
		// The window's wind arrows, which the missing prefab would hold.
		window.speedArrows = new[] { new GameObject("arrow0").AddComponent<Image>(), new GameObject("arrow1").AddComponent<Image>(), new GameObject("arrow2").AddComponent<Image>() };
		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		Assert.True(window.active);
		Assert.Equal(genId, window.generatorId);
		// The "n2" format adds group separators and two decimals, which gives 123,456.00 in an
		// English culture.
		Assert.Equal(123456L.ToString("n2"), window.gammaOutputText.text);
		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void InspectedAccumulatorShowsItsEnergyAndWhetherItIsMaintained()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2206 });
		// A capacity of 10000000 with curEnergy 5000000 shows as "5.0 M / 10.0 M".
		int accId = factory.powerSystem.NewAccumulatorComponent(factory, entityId, 10000000L);
		PowerAccumulatorComponent acc = factory.powerSystem.accPool[accId];
		acc.curEnergy = 5000000L;
		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		UIAccumulatorWindow window = UIRoot.instance.uiGame.accumulatorWindow;
		Assert.True(window.active);
		Assert.Equal("5.0 M / 10.0 M", window.energyText.text);
		// With its consumer and generator on no power network, the label shows the first of the
		// three states checked.
		Assert.Equal("无维护", window.energyLabel.text);

		// Putting both on network 1 and having the consumer ask for 2000 switches the label after
		// one frame.
		factory.powerSystem.consumerPool[acc.pcId].networkId = 1;
		factory.powerSystem.genPool[acc.gid].networkId = 1;
		factory.powerSystem.consumerPool[acc.pcId].requiredEnergy = 2000L;
		StandInHost.RunFrames(1);
		Assert.Equal("供应", window.energyLabel.text);

		// Discharging: nothing asked, the generator gives, with no charge limit.
		factory.powerSystem.consumerPool[acc.pcId].requiredEnergy = 0L;
		factory.powerSystem.genPool[acc.gid].capacityCurrentTick = 3000L;
		acc.currEnergyPerTick = -50L;
		acc.lastFilledTick = 1L;
		StandInHost.RunFrames(1);
		Assert.Equal("放电", window.energyLabel.text);
		// The generator's 3000 for this tick appears negated as "-3.0 k W", and the limit as ∞.
		Assert.Equal("-3.0 k W / ∞", window.powerText.text);

		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
