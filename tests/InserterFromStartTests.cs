// The inserter of the start package: in hand, a click on a building picks the one it takes from, the next on
// another the one it puts into, and it is built midway; a click on it opens the inserter window.
using System;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class InserterFromStartTests
{
	// Two storage boxes are built apart at the screen's middle and to its right, and the inserter put in hand.
	private static PlanetFactory TwoBoxesAndAnInserterInHand()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		foreach (int itemId in new[] { 2101, 2011 })
		{
			InHand(itemId);
			if (itemId == 2101)
			{
				Run("mouse 960 540", "key Mouse0", "mouse 1360 540", "key Mouse0", "key Mouse1");
			}
		}
		return GameMain.localPlanet.factory;
	}

	[Fact]
	public void AnInserterBuiltFromTheFirstBoxToTheSecondOpensItsWindow()
	{
		PlanetFactory factory = TwoBoxesAndAnInserterInHand();
		Run("mouse 960 540", "key Mouse0", "mouse 1360 540", "key Mouse0");
		Assert.Equal(9, GameMain.mainPlayer.package.GetItemCount(2011));
		InserterComponent inserter = factory.factorySystem.inserterPool[factory.entityPool[3].inserterId];
		Assert.Equal((3, 1, 2), (inserter.entityId, inserter.pickTarget, inserter.insertTarget));

		string screen = Run("key Mouse1", "mouse 1220 540", "key Mouse0", "frames 4", "screen");
		Assert.Contains("[inserterWindow]", screen);
		Assert.Contains("inserterWindow/stackCountText: 0", screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void AClickOffTheBuildingsIsRefused()
	{
		PlanetFactory factory = TwoBoxesAndAnInserterInHand();
		Run("mouse 960 540", "key Mouse0", "mouse 1220 540", "key Mouse0");
		Assert.Equal(3, factory.entityCursor);
		Assert.Equal(10, GameMain.mainPlayer.package.GetItemCount(2011));
		Assert.Equal(BuildPreview.GetConditionText(EBuildCondition.NeedConn), GameMain.mainPlayer.controller.actionBuild.model.cursorText);
	}
}
