// The storage box's window from the start: a click on a slot puts the item in hand into the box, or, with an
// empty hand, takes the slot's items into the package and the hand; a box dismantled gives its items back.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class StorageBoxTests
{
	private const string Slot = "UIRunner/uiRoot/uiGame/windowTrans/storageWindow/storageUI/contentRect/prefabNumText(Clone)";

	// A box built from the start package, its window open, and the iron ore in hand.
	private static StorageComponent OpenBoxWithOreInHand()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		InHand(2101);
		Run("mouse 960 540", "key Mouse0", "frames 2", "key Mouse1", "key Mouse0", "frames 4");
		Assert.True(UIRoot.instance.uiGame.storageWindow.active);
		InHand(1001);
		return UIRoot.instance.uiGame.storageWindow.storageUI.storage;
	}

	[Fact]
	public void TheOreInHandGoesIntoTheBoxAndComesBackIntoTheHand()
	{
		StorageComponent box = OpenBoxWithOreInHand();
		Player player = GameMain.mainPlayer;
		string screen = Run("click " + Slot, "screen");
		Assert.Contains(Slot + ": 20", screen);
		Assert.Equal(20, box.GetItemCount(1001));
		Assert.Equal(0, player.package.GetItemCount(1001));
		Assert.Equal(0, player.inhandItemId);

		Run("click " + Slot);
		Assert.Equal(0, box.GetItemCount(1001));
		Assert.Equal(20, player.package.GetItemCount(1001));
		Assert.Equal(1001, player.inhandItemId);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ADismantledBoxGivesItsItemsBackToThePackage()
	{
		OpenBoxWithOreInHand();
		Run("click " + Slot, "key Escape", "key Mouse1", "key X", "mouse 960 540", "key Mouse0", "frames 2", "key X");
		Assert.Equal(0, GameMain.localPlanet.factory.entityCount);
		Assert.Equal(20, GameMain.mainPlayer.package.GetItemCount(1001));
		Assert.Equal(5, GameMain.mainPlayer.package.GetItemCount(2101));
	}

	[Fact]
	public void AFullBoxRefusesTheItemInHand()
	{
		StorageComponent box = OpenBoxWithOreInHand();
		for (int i = 0; i < box.grids.Length; i++)
		{
			box.AddItem(1101, 100, 0, out int _);
		}
		Run("click " + Slot);
		Assert.Equal(0, box.GetItemCount(1001));
		Assert.Equal(20, GameMain.mainPlayer.package.GetItemCount(1001));
		Assert.Equal(1001, GameMain.mainPlayer.inhandItemId);
	}
}
