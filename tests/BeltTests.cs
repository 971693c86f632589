// Belts of the start package: put in hand from their slot, a click on the ground starts a path and the next
// ends it, laying a belt at each metre between, each carrying on to the next; a click on one opens its window.
using System;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class BeltTests
{
	// The belt, from its package slot, in hand: the package's belts before the path.
	private static int BeltInHand()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		InHand(2001);
		return GameMain.mainPlayer.package.GetItemCount(2001);
	}

	[Fact]
	public void TwoClicksLayBeltsAndOneShowsItsSpeed()
	{
		int before = BeltInHand();
		string screen = Run("mouse 960 540", "key Mouse0", "mouse 1260 540", "frames 2", "key Mouse0", "key Mouse1", "mouse 1110 540", "key Mouse0", "frames 4", "screen");
		CargoTraffic traffic = GameMain.localPlanet.factory.cargoTraffic;
		int laid = traffic.beltCursor - 1;
		Assert.True(laid > 3);
		Assert.Equal(before - laid, GameMain.mainPlayer.package.GetItemCount(2001));
		Assert.Equal(2, traffic.beltPool[1].outputId);
		Assert.Equal(0, traffic.beltPool[laid].outputId);
		Assert.Contains("[beltWindow]", screen);
		Assert.Contains("beltWindow/titleText: Conveyor belt", screen);
		Assert.Contains("beltWindow/speedText: 1", screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void APathLongerThanThePackageHoldsIsRefused()
	{
		int before = BeltInHand();
		Run("mouse 0 0", "key Mouse0", "mouse 1919 1079", "frames 2", "key Mouse0", "frames 2");
		Assert.Equal(1, GameMain.localPlanet.factory.cargoTraffic.beltCursor);
		Assert.Equal(before, GameMain.mainPlayer.package.GetItemCount(2001));
		Assert.Equal(EBuildCondition.NotEnoughItem, GameMain.mainPlayer.controller.actionBuild.pathTool.buildPreviews[before].condition);
	}
}
