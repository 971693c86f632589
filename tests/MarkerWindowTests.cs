// The marker window: opened by the player's inspect action on a marker's entity of the local factory.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Each test gets a marker window opened through inspection of a new marker's entity. It clears
/// inspectee through End, which also ends the game and runs two frames.
/// </summary>
[Collection("boot")]
public class MarkerWindowTests
{
	// A new game with a marker placed in the local factory (after another marker); the player inspects its entity.
	static UIMarkerWindow InspectNewMarker(out DigitalSystem digital, out int markerId)
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.data.factory;
		digital = factory.digitalSystem;
		// A first marker is made before the one under test. That way markerId is not the first id
		// handed out, and a window that only showed the first marker would fail the id check.
		digital.NewMarkerComponent(factory.AddEntityData(new EntityData { protoId = 2107 }), new PrefabDesc());
		int entityId = factory.AddEntityData(new EntityData { protoId = 2107 });
		markerId = digital.NewMarkerComponent(entityId, new PrefabDesc());
		digital.markers[markerId].name = "North mine";
		GameMain.mainPlayer.controller.actionInspect.inspectee = entityId;
		StandInHost.RunFrames(2);
		return UIRoot.instance.uiGame.markerWindow;
	}

	static void End()
	{
		// Inspectee is cleared before the game ends, so the window is closed when the next test
		// boots.
		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void InspectedMarkerOpensItsWindowOnTheMarker()
	{
		UIMarkerWindow window = InspectNewMarker(out DigitalSystem digital, out int markerId);
		Assert.True(window.active);
		Assert.Equal(markerId, window.markerId);
		Assert.Equal("North mine", window.headerInputField.text);

		GameMain.mainPlayer.controller.actionInspect.inspectee = 0;
		StandInHost.RunFrames(2);
		Assert.False(window.active);
		End();
	}

	[Fact]
	public void TextSetInTheWindowIsReadBackFromTheDigitalSystem()
	{
		UIMarkerWindow window = InspectNewMarker(out DigitalSystem digital, out int markerId);
		// Each Type returns true when the field took the text. After one frame the marker's name,
		// tags and comment hold the typed values.
		Assert.True(UIDriver.Type(window.headerInputField.gameObject, "South yard"));
		Assert.True(UIDriver.Type(window.tagsInputField.gameObject, "mine north"));
		Assert.True(UIDriver.Type(window.contentInputField.gameObject, "iron ore here"));
		StandInHost.RunFrames(1);
		MarkerComponent marker = digital.markers[markerId];
		Assert.Equal(("South yard", "mine north", "iron ore here"), (marker.name, marker.tags, marker.comment));
		Assert.Equal("South yard", window.headerInputField.text);

		Assert.True(UIDriver.Click(window.colorEntries[3].button.gameObject));
		// Clicking colour entry 3 sets color 3, and combo index 2 sets the level to LocalPlanet.
		window.levelCombo.CurItemIndex = 2;
		Assert.Equal((3, EMarkerLevel.LocalPlanet), (marker.color, marker.level));

		// The control panel's marker inspector edits the same marker: the window shows its tags.
		UIControlPanelWindow panel = UIRoot.instance.uiGame.controlPanelWindow;
		UIRoot.instance.uiGame.OpenControlPanelWindow();
		panel.OpenMarkerInspector(0, markerId);
		// Tags typed into the inspector for the same markerId show up in the marker window after
		// one frame.
		Assert.True(UIDriver.Type(panel.markerInspector.tagsInputField.gameObject, "depot"));
		StandInHost.RunFrames(1);
		Assert.Equal("depot", window.tagsInputField.text);
		panel._Close();
		End();
	}

	[Fact]
	public void WindowClosesWhenItsMarkerIsRemoved()
	{
		UIMarkerWindow window = InspectNewMarker(out DigitalSystem digital, out int markerId);
		Assert.True(window.active);
		// Removing the marker from the digital system closes its window within one frame, with no
		// change to inspectee.
		digital.RemoveMarkerComponent(markerId);
		StandInHost.RunFrames(1);
		Assert.False(window.active);
		End();
	}
}
