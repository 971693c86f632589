// The building windows that the inspect action opens: field generator, ejector, dispenser, marker.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class BuildingWindowTests
{
	[Fact]
	public void InspectedFieldGeneratorShowsThePlanetsFieldAndItsAlarmButtonSwitchesIt()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		// A bare entity gets a field generator component from a descriptor made here. That
		// descriptor holds the only two values the window shows.
		int entityId = factory.AddEntityData(new EntityData { protoId = 3007 });
		FieldGeneratorDesc desc = new GameObject("field generator").AddComponent<FieldGeneratorDesc>();
		desc.energyCapacity = 12000000L;
		desc.energyRequire0 = 500000L;
		int fGenId = factory.defenseSystem.NewFieldGeneratorComponent(entityId, desc);

		// Two frames after inspectee is set, the inspect action has opened the window that matches
		// the entity's component.
		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		UIFieldGeneratorWindow window = UIRoot.instance.uiGame.fieldGeneratorWindow;
		Assert.True(window.active);
		Assert.Equal(fGenId, window.fGenId);
		// 12000000 shows as 12.000 MJ and 500000 as 0.500 MW, each divided by one million and
		// shown with three decimals.
		Assert.Equal("12.000 MJ", window.fieldEnergyCapText.text);
		Assert.Equal("0.500 MW", window.powerText.text);

		// The click flips alarmState at once. The button's label only changes on the next frame.
		Assert.True(UIDriver.Click(window.alarmSwitchButton.gameObject));
		Assert.True(factory.defenseSystem.fGenPool[fGenId].alarmState);
		StandInHost.RunFrames(1);
		Assert.Equal("无蜂鸣告警".Translate(), window.alarmSwitchText.text);

		// Clearing inspectee closes the window within two frames.
		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		// The game is ended and given two frames to tear down before the next test in the
		// collection boots its own.
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void InspectedEjectorsSwitchesSetItsBoostAndTheOrbitPickedIsItsOrbit()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		DysonSwarm swarm = GameMain.data.CreateDysonSphere(GameMain.localStar.index).swarm;
		// An orbit at the sphere's smallest allowed radius gives the picker an id to pick.
		int orbitId = swarm.NewOrbit(swarm.dysonSphere.minOrbitRadius, 0f, 0f);
		int entityId = factory.AddEntityData(new EntityData { protoId = 2311 });
		int ejectorId = factory.factorySystem.NewEjectorComponent(entityId);

		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		UIEjectorWindow window = UIRoot.instance.uiGame.ejectorWindow;
		Assert.True(window.active);
		Assert.Equal(ejectorId, window.ejectorId);
		Assert.Same(swarm, window.dysonSwarm);

		Assert.True(UIDriver.Click(window.boostSwitch.uiButton.gameObject));
		Assert.True(factory.factorySystem.ejectorPool[ejectorId].turbo);
		Assert.True(UIDriver.Click(window.autoOrbitSwitch.uiButton.gameObject));
		Assert.True(factory.factorySystem.ejectorPool[ejectorId].autoOrbit);
		// Turning auto orbit on opens the orbit picker. Calling its onPick callback directly sets
		// the ejector's orbit and closes the picker.
		Assert.True(window.orbitPicker.isOpened);
		window.orbitPicker.onPick(orbitId);
		Assert.Equal(orbitId, factory.factorySystem.ejectorPool[ejectorId].orbitId);
		Assert.False(window.orbitPicker.isOpened);
		// The apply-planet button opens the picker again.
		Assert.True(UIDriver.Click(window.applyPlanetBtn.gameObject));
		Assert.True(window.orbitPicker.isOpened);

		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void ATowerBuiltAwayFromTheScreensCentreOpensItsWindowEachTimeItIsClicked()
	{
		Boot.Start(new[] { "42", "16" });
		Lines.Run("frames 3");
		Lines.InHand(2201);
		// The tower is built at (1300,700), away from the screen's centre. Mouse1 then puts the
		// item in hand away, so the next Mouse0 inspects the tower instead of building another.
		Assert.Contains("[powerNodeWindow]", Lines.Run("mouse 1300 700", "key Mouse0", "frames 2", "key Mouse1", "key Mouse0", "frames 4", "screen"));
		Assert.DoesNotContain("[powerNodeWindow]", Lines.Run("key Escape", "frames 2", "screen"));
		// After Escape closes the window, a new click on the same spot opens it again.
		Assert.Contains("[powerNodeWindow]", Lines.Run("key Mouse0", "frames 4", "screen"));
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
