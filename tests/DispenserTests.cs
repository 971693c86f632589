// The dispenser: its window opened through the inspect action, and the control panel's list of its routes.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class DispenserTests
{
	// A dispenser of the factory with its power consumer, dealing in the item: its id.
	static int NewDispenser(PlanetFactory factory, int itemId, EDispenserTargetOp needTarget)
	{
		// The dispenser's entity is made first. Its id ties the dispenser and its power consumer
		// together, and the consumer is created with 0L.
		int entityId = factory.AddEntityData(new EntityData { protoId = 2304 });
		int dispenserId = factory.transport.NewDispenserComponent(entityId, factory.powerSystem.NewConsumerComponent(factory, entityId, 0L), 2);
		// The target op and item are set through the pool after creation, and the pool's id is
		// what callers get back.
		factory.transport.dispenserPool[dispenserId].needTarget = needTarget;
		factory.transport.dispenserPool[dispenserId].SetStorageItemId(itemId);
		return dispenserId;
	}

	[Fact]
	public void InspectedDispenserShowsItsModeAndTheModeSwitchSetsItsRecycling()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int dispenserId = NewDispenser(factory, 1001, EDispenserTargetOp.None);
		DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
		// ??= creates an inspect action only if the controller has none, so one made by the game
		// is kept.
		GameMain.mainPlayer.controller.actionInspect ??= new PlayerAction_Inspect();

		// Setting the inspectee to the entity id is what opens the window. The window needs two
		// frames to open.
		GameMain.mainPlayer.controller.actionInspect.inspectee = dispenser.entityId;
		StandInHost.RunFrames(2);
		UIDispenserWindow window = UIRoot.instance.uiGame.dispenserWindow;
		Assert.True(window.active);
		Assert.Equal(dispenserId, window.dispenserId);
		Assert.Equal("集集送送".Translate(), window.playerModeText.text);
		Assert.Equal("电力不足".Translate(), window.warningTipText.text);

		// UIDriver.Click returns whether the click reached the button. allowRecycle changes at
		// once, and the mode text follows on the next frame.
		Assert.True(UIDriver.Click(window.playerModeSwitch.uiButton.gameObject));
		Assert.True(dispenser.allowRecycle);
		StandInHost.RunFrames(1);
		Assert.Equal("回收至仓储".Translate(), window.playerModeText.text);

		// Recycling, the take-back button takes what its storage holds into the player's package.
		dispenser.storage.AddItem(1001, 30, 0, out _);
		// The package count is read before take-back, so the assert checks a gain of exactly 30
		// whatever the package held.
		int held = GameMain.mainPlayer.package.GetItemCount(1001);
		StandInHost.RunFrames(1);
		Assert.True(UIDriver.Click(window.takeBackButton.gameObject));
		Assert.Equal(0, dispenser.storage.GetItemCount(1001));
		Assert.Equal(held + 30, GameMain.mainPlayer.package.GetItemCount(1001));

		// Clearing the inspectee closes the window.
		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		// No error was logged by the host during the test.
		Assert.Equal(0, StandInHost.ErrorCount);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void DispenserInspectorListsTheDispensersPairedWithIt()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		// The sender and fetcher of 1001 form the only route. The fetcher of 1002 deals in another
		// item, and the second sender of 1001 is never listed as a target of the first.
		int sender = NewDispenser(factory, 1001, EDispenserTargetOp.Send);
		int fetcher = NewDispenser(factory, 1001, EDispenserTargetOp.Fetch);
		NewDispenser(factory, 1002, EDispenserTargetOp.Fetch);
		NewDispenser(factory, 1001, EDispenserTargetOp.Send);
		// The 30 in the fetcher's storage is what the route row's count shows.
		factory.transport.dispenserPool[fetcher].storage.AddItem(1001, 30, 0, out _);
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		// The control panel is opened before the inspector is opened on the sender. Three frames
		// let the route view build its rows.
		window.OpenDispenserInspector(factory.planetId, sender);
		StandInHost.RunFrames(3);

		UIControlPanelDispenserRouteViewPanel panel = window.dispenserInspectorPanel.routeViewPanel;
		Assert.Equal(fetcher, Assert.Single(panel.routeResults).targetId);
		Assert.Equal("找到1条路线", panel.normalRouteAmountText.text);
		UIControlPanelDispenserRouteEntry row = Assert.Single(panel.resultEntries);
		// The row name is the translated label, " #", the fetcher's id, " - ", then the item's
		// name.
		Assert.Equal("配送器".Translate() + " #" + fetcher + " - " + LDB.items.Select(1001).name, row.dispenserNameText.text);
		Assert.Equal("30", row.routeStorage.countText.text);

		// The other dispenser turns to another item: the list hears of its traffic and loses the route.
		factory.transport.dispenserPool[fetcher].SetStorageItemId(1002);
		// Three frames let the route list rebuild after the item change.
		StandInHost.RunFrames(3);
		Assert.Empty(panel.routeResults);
		Assert.Equal("未找到路线", panel.normalRouteAmountText.text);
		Assert.Equal(0, StandInHost.ErrorCount);

		// The window is closed before the game ends.
		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
	[Fact]
	public void InStorageModeTheWindowShowsItsCountsAndItsItemButtonPicksTheDispensersItem()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int dispenserId = NewDispenser(factory, 1001, EDispenserTargetOp.None);
		DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
		GameMain.mainPlayer.controller.actionInspect ??= new PlayerAction_Inspect();
		GameMain.mainPlayer.controller.actionInspect.inspectee = dispenser.entityId;
		StandInHost.RunFrames(2);
		UIDispenserWindow window = UIRoot.instance.uiGame.dispenserWindow;

		// The storage mode switch and then the player mode switch are clicked. Two frames later
		// the count labels show their storage-mode texts.
		Assert.True(UIDriver.Click(window.storageModeSwitch.uiButton.gameObject));
		Assert.True(UIDriver.Click(window.playerModeSwitch.uiButton.gameObject));
		Assert.True(dispenser.storageMode);
		StandInHost.RunFrames(2);
		Assert.Equal("本机存量".Translate(), window.currentCountLabel.text);
		Assert.Equal("允许操作".Translate(), window.orderedCountLabel.text);

		// The item button opens the picker; the item picked becomes the dispenser's; a second click closes it.
		Assert.True(UIDriver.Click(window.selectItemButton.gameObject));
		Assert.True(UIItemPicker.isOpened);
		// onReturn is called directly with the item, as the picker would on a pick.
		UIRoot.instance.uiGame.itemPicker.onReturn(LDB.items.Select(1002));
		Assert.Equal(1002, dispenser.itemId);
		// Picking the item its storage already holds is refused: nothing goes to the package.
		StandInHost.RunFrames(1);
		// The package count is read after one frame, so the refused second pick is checked against
		// it.
		int held = GameMain.mainPlayer.package.GetItemCount(1002);
		UIRoot.instance.uiGame.itemPicker.onReturn(LDB.items.Select(1002));
		Assert.Equal(held, GameMain.mainPlayer.package.GetItemCount(1002));
		// A second click on the item button closes the picker.
		Assert.True(UIDriver.Click(window.selectItemButton.gameObject));
		Assert.False(UIItemPicker.isOpened);
		StandInHost.RunFrames(1);
		Assert.Equal(0, StandInHost.ErrorCount);

		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
