// The control panel's marker inspector and the building windows that the inspect action opens.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ControlPanelTests
{
	[Fact]
	public void MarkerTextSetInTheInspectorIsReadBackFromTheDigitalSystem()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2107 });
		int markerId = factory.digitalSystem.NewMarkerComponent(entityId, new PrefabDesc());
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		// When it is opened with 0 as its first argument, the inspector reports the marker as
		// local.
		window.OpenMarkerInspector(0, markerId);
		StandInHost.RunFrames(1);
		UIControlPanelMarkerInspector inspector = window.markerInspector;
		Assert.True(inspector.isLocal);

		Assert.True(UIDriver.Click(inspector.addToggleButton.gameObject));
		StandInHost.RunFrames(1);
		// The add toggle leaves "{[]}" in the marker's comment after one frame.
		Assert.Equal("{[]}", factory.digitalSystem.markers[markerId].comment);
		Assert.True(UIDriver.Type(inspector.tagsInputField.gameObject, "mine north"));
		// Typed tags reach the marker at once, without a frame, and the pair (planet id, marker
		// id) is recorded among the window's marker changes.
		Assert.Equal("mine north", factory.digitalSystem.markers[markerId].tags);
		Assert.Contains(new Vector2Int(factory.planetId, markerId), window.markerChanges);

		Assert.True(UIDriver.Click(inspector.colorEntries[3].button.gameObject));
		// The fourth colour entry, index 3, stores 6 as the marker's colour, so the entry index is
		// not the stored value.
		Assert.Equal(6, factory.digitalSystem.markers[markerId].color);

		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void InspectedTurretShowsItsCountsAndItsButtonsAndPhaseSliderSetIt()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		DefenseSystem defense = factory.defenseSystem;
		int entityId = factory.AddEntityData(new EntityData { protoId = 3001 });
		int turretId = defense.NewTurretComponent(entityId, ETurretType.Gauss);
		int otherId = defense.NewTurretComponent(factory.AddEntityData(new EntityData { protoId = 3001 }), ETurretType.Gauss);
		defense.turrets.buffer[turretId].totalKillCount = 7;
		defense.turrets.buffer[turretId].roundFire = 60;
		// Only the second turret is put in group 2; the inspected turret's group is left as it was
		// made.
		defense.turrets.buffer[otherId].group = 2;

		PlayerController controller = GameMain.mainPlayer.controller;
		// The inspect action can be missing after boot, so one is made here so that the inspectee
		// can be set.
		if (controller.actionInspect == null)
		{
			controller.actionInspect = new PlayerAction_Inspect();
		}
		controller.actionInspect.inspectee = entityId;
		// Two frames after the inspectee is set, the turret window is open on that turret.
		StandInHost.RunFrames(2);
		UITurretWindow window = UIRoot.instance.uiGame.turretWindow;
		Assert.True(window.active);
		Assert.Equal(turretId, window.turretId);
		Assert.Equal("7", window.killCntText.text);

		// The single button turns search on for the inspected turret alone. The group button still
		// leaves the group-2 turret off, and only the global button reaches it.
		Assert.True(UIDriver.Click(window.activeSingleBtn.gameObject));
		Assert.True(defense.turrets.buffer[turretId].activeSearch);
		Assert.False(defense.turrets.buffer[otherId].activeSearch);
		UIDriver.Click(window.activeGroupBtn.gameObject);
		Assert.False(defense.turrets.buffer[otherId].activeSearch);
		UIDriver.Click(window.activeGlobalBtn.gameObject);
		Assert.True(defense.turrets.buffer[otherId].activeSearch);

		// Setting the slider to 30 gives a phasePos of 30 and the text "30" one frame later.
		window.phaseShiftSlider.value = 30f;
		StandInHost.RunFrames(1);
		Assert.Equal(30, defense.turrets.buffer[turretId].phasePos);
		Assert.Equal("30", window.phaseText.text);

		// Clearing the inspectee closes the turret window within two frames.
		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void MarkersAreListedAndATagTypedInTheFilterPanelNarrowsThem()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		DigitalSystem digital = factory.digitalSystem;
		// mine is made before depot, and the marker results keep that order.
		int mine = digital.NewMarkerComponent(factory.AddEntityData(new EntityData { protoId = 2107 }), new PrefabDesc());
		int depot = digital.NewMarkerComponent(factory.AddEntityData(new EntityData { protoId = 2107 }), new PrefabDesc());
		digital.markers[mine].tags = "iron mine";
		digital.markers[depot].tags = "depot";
		UIControlPanelWindow window = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		ControlPanelFilter filter = window.filter;
		// |= adds markers to the types the default filter already lists instead of replacing them.
		filter.typeFilter |= ControlPanelFilter.EEntryFilter.Marker;
		Assert.True(window.SetNewFilter(filter));
		StandInHost.RunFrames(1);
		// FindAll keeps just the marker rows, since rows of other types can stay in the results.
		Assert.Equal(new[] { mine, depot }, window.results.FindAll(r => r.entryType == EControlPanelEntryType.Marker).ConvertAll(r => r.objId).ToArray());

		// The tag text "mine" keeps the marker tagged "iron mine" and drops the one tagged
		// "depot".
		Assert.True(UIDriver.Type(window.filterPanel.tagFilterInput.gameObject, "mine"));
		StandInHost.RunFrames(1);
		Assert.Equal(new[] { mine }, window.results.FindAll(r => r.entryType == EControlPanelEntryType.Marker).ConvertAll(r => r.objId).ToArray());

		window._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
